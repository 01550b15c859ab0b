/*
 * Makes its GameObject persist across scene loads, starting from Start rather than Awake.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
}
