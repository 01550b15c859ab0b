using UnityEngine;

/// <summary>
/// Empty behaviour that can still be added to objects as a component.
/// </summary>
public class Pushable : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
