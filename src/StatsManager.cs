/*
 * Holds the lifetime bomb and play counters. UpdateStats adds to them, saves the stats section and
 * reports the bombs to two incremental achievements.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {

    public static int bombsDropped = 0;
    public static int levelPlays = 0;

    public static void ResetStats()
    {
        bombsDropped = 0;
        levelPlays = 0;
    }

    public static void UpdateStats(int bombs, int plays)
    {
        bombsDropped += bombs;
        levelPlays += plays;
        SaveManager.UpdateStatsData();
        GPGServicesManager.IncrementAchievement(KnockOffConstants.achievement_1000_bombs_released, bombs);
        GPGServicesManager.IncrementAchievement(KnockOffConstants.achievement_10000_bombs_released, bombs);
        // This is checked on every call, so once the total is reached the million-bomb unlock is
        // requested again each time.
        if (bombsDropped >= 1000000)
        {
            GPGServicesManager.UnlockAchievement(KnockOffConstants.achievement_one_million_bombs_released, false);
        }
    }
}
