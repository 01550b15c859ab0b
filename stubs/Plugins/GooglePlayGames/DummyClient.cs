// Stand-in for the Play Games service, which is not rebuilt: like the plugin's editor client, it
// logs each call with its arguments and answers false, as no player is signed in.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public class DummyClient : IPlayGamesClient
    {
        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            Log("SubmitScore", leaderboardId, score);
            callback(false);
        }

        public void ShowLeaderboardUI(string leaderboardId) { Log("ShowLeaderboardUI", leaderboardId); }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            Log("IncrementAchievement", achievementId, steps);
            callback(false);
        }

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            Log("UnlockAchievement", achievementId);
            callback(false);
        }

        static void Log(string method, params object[] arguments)
        {
            Debug.Log("DummyClient." + method + "(" + string.Join(", ", arguments) + ")");
        }
    }
}
