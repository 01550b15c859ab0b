/*
 * Returns the Rigidbody2D on a transform, or else the first one up its parents, or else null.
 */
using UnityEngine;
 
public class Utilities : MonoBehaviour {
	
	public static Rigidbody2D SearchForRigidbody(Transform t)
	{
		Rigidbody2D rb = t.GetComponent <Rigidbody2D>();

		if (rb == null) {
			rb = t.GetComponentInParent <Rigidbody2D>();
		}

		return rb;
	}
}
