/*
 * Grows a sprite by a factor of 1.2 every physics step until its x scale reaches 25 times the
 * level's ratioFactor, and fades it out as it grows.
 */
using UnityEngine;

public class WinEffect : MonoBehaviour {

	private Material effectMaterial;
	private float speed = 1.2f;
	private float finalSize = 25f;

	void Start () {
		effectMaterial = transform.GetComponent<SpriteRenderer> ().material;
	}

	void FixedUpdate () {
		ResizeToScreen rts = GameObject.Find ("Level").GetComponent<ResizeToScreen>();
		// Alpha is |25 − x| / 25, so at x = 5 it is 0.8 and at x = 20 it is 0.2.
		if (this.transform.localScale.x < finalSize * rts.ratioFactor) {
			this.transform.localScale *= speed;
		
			effectMaterial.color = new Color (
				effectMaterial.color.r,
				effectMaterial.color.g,
				effectMaterial.color.b,
				Mathf.Abs ((finalSize-this.transform.localScale.x) / finalSize));
		}
	}
}
