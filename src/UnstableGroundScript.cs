/*
 * Any collision lets this Rigidbody2D fall: gravity is switched on and all constraints are
 * cleared.
 */
using UnityEngine;

public class UnstableGroundScript : MonoBehaviour {

	void OnCollisionEnter2D () {
		GetComponent<Rigidbody2D> ().gravityScale = 1f;
		GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;

	}

}
