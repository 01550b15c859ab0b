using UnityEngine;

/// <summary>
/// Marks a hint on a hint canvas; GameUIManager shows the one for the current level.
/// </summary>
public class Hint : MonoBehaviour {
}
