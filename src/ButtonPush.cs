/*
 * Latches once: the first collision with a Pushable collider notifies the parent SmartButton and
 * plays the press animation, and later hits are ignored.
 */
using UnityEngine;

public class ButtonPush : MonoBehaviour {

	private bool isPushed;

	void OnCollisionEnter2D (Collision2D coll){
		if (coll.collider.GetComponent<Pushable> () != null && isPushed == false) {
			isPushed = true;
			GetComponentInParent<SmartButton> ().Pushed ();
			Anim_PushButton ();
		}
	}

	void Anim_PushButton(){
		GetComponent<Animator> ().Play ("ButtonPush_Down");
	}
}
