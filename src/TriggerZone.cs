using UnityEngine;

public class TriggerZone : MonoBehaviour {

	/// <summary>
	/// Unlocks on level 4 or 10 when an object whose name contains "Cube" enters; the IDs match
	/// KnockOffConstants.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		if (GameManager.levelCount == 4 && collider.name.Contains("Cube")) {
			Debug.Log ("Achievement - Inside the Crevice - Level 4 - unlocked");
			GPGServicesManager.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_INSIDE_THE_CREVICE", false);
		}
		if (GameManager.levelCount == 10 && collider.name.Contains("Cube")) {
			Debug.Log ("Achievement - Bouncing Between the Bars - Level 10 - unlocked");
			GPGServicesManager.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_BOUNCING_BETWEEN_THE_BARS", false);
		}
	}

}
