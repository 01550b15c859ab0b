using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames;

/// <summary>
/// Posts scores and achievements to Play Games. The calls answer through callbacks that the game
/// does not act on.
/// </summary>
public class GPGServicesManager : MonoBehaviour {

    public class Leaderboard
    {
        public int levelID;
        public string leaderboardID;
    }

    /// <summary>
    /// One entry per level. A level without a leaderboard_level_N constant in KnockOffConstants
    /// has a null ID.
    /// </summary>
    public static List<Leaderboard> leaderboards = new List<Leaderboard>();

    void Awake()
    {
        leaderboards.Clear();
        for (int i = 1; i <= GameManager.maxLevelBuildIndex; i++)
        {
            FieldInfo constant = typeof(KnockOffConstants).GetField("leaderboard_level_" + i);
            leaderboards.Add(new Leaderboard { levelID = i, leaderboardID = constant == null ? null : (string)constant.GetValue(null) });
        }
    }

    public void PostScore(int score, string leaderboardID)
    {
        PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, success => { });
    }

    /// <summary>
    /// Shows the board of the level just played: when the completion panel's button is clicked,
    /// OnGameEnd has already moved levelCount on, to 0 after the last level.
    /// </summary>
    public static void ShowCurrentLevelLeaderboardUI()
    {
        int levelPlayed = GameManager.levelCount == 0 ? GameManager.maxLevelBuildIndex : GameManager.levelCount - 1;
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboards.Find(x => x.levelID == levelPlayed).leaderboardID);
    }

    public static void IncrementAchievement(string achievementID, int steps)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(achievementID, steps, success => { });
    }

    /// <summary>
    /// Every caller passes revealOnly false: the achievement is unlocked, not just revealed.
    /// </summary>
    public static void UnlockAchievement(string achievementID, bool revealOnly)
    {
        PlayGamesPlatform.Instance.UnlockAchievement(achievementID, success => { });
    }
}
