using UnityEngine;

public class TeleporterEffects : MonoBehaviour {

	void Update () {
		// GetComponentInChildren returns this object's own transform, so the loop walks its direct
		// children.
		Transform root = GetComponentInChildren<Transform>();
		foreach (Transform t in root) {
			if(t.name == "Effect_Line") 
				t.Rotate(0, 0, 2.5f);
			if(t.name == "Effect_Dot")
				t.Rotate(0, 0, 4f);
		}
	}
	void Start () {
		Transform root = GetComponentInChildren<Transform>();

		foreach (Transform t in root) {
			t.rotation = Quaternion.Euler(0,0, Random.Range(0,360));
		}
	}

}
