using UnityEngine;

public class TeleporterEffects : MonoBehaviour {

	void Update () {
		// GetComponentInChildren returns this object's own transform, so the loop walks its direct
		// children.
		Transform theme = GetComponentInChildren<Transform>();
		foreach (Transform t in theme) {
			if(t.name == "Effect_Line") 
				t.Rotate(0, 0, 2.5f);
			if(t.name == "Effect_Dot")
				t.Rotate(0, 0, 4f);
		}
	}
	void Start () {
		Transform theme = GetComponentInChildren<Transform>();

		foreach (Transform t in theme) {
			t.rotation = Quaternion.Euler(0,0, Random.Range(0,360));
		}
	}

}
