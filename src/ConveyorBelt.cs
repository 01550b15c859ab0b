/*
 * Tracks bodies resting on the belt through collision stay and exit callbacks and, every frame,
 * eases their horizontal velocity toward 0.75 in the belt's direction. A child particle system is
 * mirrored to show the direction, once in Start and again whenever movingLeft changes at runtime.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConveyorBelt : MonoBehaviour {

	[SerializeField] private bool movingLeft = true;

	private List<Transform> touchingObjects = new List<Transform>();
	private bool lastSetMovingLeft;
	private ParticleSystem dots;

	void OnCollisionStay2D (Collision2D collision){
		// Stay fires on every frame of contact, so the Contains check keeps each transform listed
		// once.
		if (touchingObjects.Contains (collision.collider.transform) == false) {
			touchingObjects.Add (collision.collider.transform);
		}
	}

	void OnCollisionExit2D (Collision2D collision){
		touchingObjects.Remove (collision.collider.transform);
	}

	void Start(){
		dots = transform.GetComponentInChildren<ParticleSystem> ();
		if (movingLeft == false) {
			dots.transform.localPosition = new Vector2(dots.transform.localPosition.x * -1, dots.transform.localPosition.y);
			dots.transform.Rotate (new Vector3 (180, 0, 0));
		}
		lastSetMovingLeft = movingLeft;
	}

	void Update(){

		if (movingLeft != lastSetMovingLeft) {
			DirectionChanged ();
		}

		lastSetMovingLeft = movingLeft;

		for (int i = 0; i < touchingObjects.ToArray ().Length; i++) {

            Rigidbody2D rb = Utilities.SearchForRigidbody(touchingObjects.ToArray()[i]);
                   
			if(rb != null)
			{
                if (rb.gameObject.activeInHierarchy == false)
                {
                    // An inactive body is dropped from the list but still gets this frame's push.
                    touchingObjects.Remove(touchingObjects.ToArray()[i]);
                }

				switch (movingLeft) {
					
				case false:
					// Only bodies slower than 0.75 in the belt direction are eased, by 10% of the
					// gap per frame: vx 0 becomes 0.075; faster bodies keep their speed, and y is
					// untouched.
					if (rb.velocity.x < 0.75f) {
						rb.velocity = new Vector2 (Mathf.Lerp (rb.velocity.x, 0.75f, 0.1f), rb.velocity.y);
					}
					break;
				case true:
					if (rb.velocity.x > -0.75f) {
						rb.velocity = new Vector2 (Mathf.Lerp (rb.velocity.x, -0.75f, 0.1f), rb.velocity.y);
					}
					break;
				}
			}
		}
	}

	void DirectionChanged(){
		dots.transform.localPosition = new Vector2(dots.transform.localPosition.x * -1, dots.transform.localPosition.y);
		dots.transform.Rotate (new Vector3 (180, 0, 0));
	}
}
