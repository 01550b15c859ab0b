using UnityEngine;

public class StatsManager : MonoBehaviour {

    public static int bombsDropped = 0;
    public static int levelPlays = 0;

    public static void ResetStats()
    {
        bombsDropped = 0;
        levelPlays = 0;
    }

    /// <summary>
    /// Adds to the totals and saves right away, then sends the same bomb count to both
    /// achievements.
    /// </summary>
    public static void UpdateStats(int bombs, int plays)
    {
        bombsDropped += bombs;
        levelPlays += plays;
        SaveManager.UpdateStatsData();
        GPGServicesManager.IncrementAchievement("ACHIEVEMENT_ID_BOMBS_DROPPED_1", bombs);
        GPGServicesManager.IncrementAchievement("ACHIEVEMENT_ID_BOMBS_DROPPED_2", bombs);
        // Checked on every update after the threshold is passed, so the unlock call is repeated.
        if (bombsDropped >= 1000000)
        {
            GPGServicesManager.UnlockAchievement("ACHIEVEMENT_ID_MILLION_BOMBS", false);
        }
    }
}
