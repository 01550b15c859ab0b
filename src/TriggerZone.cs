using UnityEngine;

public class TriggerZone : MonoBehaviour {

	/// <summary>
	/// Unlocks on level 4 or 10 when an object whose name contains "Cube" enters.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		if (GameManager.levelCount == 4 && collider.name.Contains("Cube")) {
			Debug.Log ("Achievement - Inside the Crevice - Level 4 - unlocked");
			GPGServicesManager.UnlockAchievement (KnockOffConstants.achievement_inside_the_crevice, false);
		}
		if (GameManager.levelCount == 10 && collider.name.Contains("Cube")) {
			Debug.Log ("Achievement - Bouncing Between the Bars - Level 10 - unlocked");
			GPGServicesManager.UnlockAchievement (KnockOffConstants.achievement_bouncing_between_the_bars, false);
		}
	}

}
