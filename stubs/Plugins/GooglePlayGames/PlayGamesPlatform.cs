// Stand-in for the Play Games plugin's platform object: it hands each call on to the client that
// PlayGamesClientFactory (src) gives it, as the plugin does.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        readonly IPlayGamesClient client;

        PlayGamesPlatform(IPlayGamesClient client) { this.client = client; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                    instance = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient(PlayGamesClientConfiguration.DefaultConfiguration));
                return instance;
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
        public void ShowLeaderboardUI(string leaderboardId) { client.ShowLeaderboardUI(leaderboardId); }
        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback) { client.IncrementAchievement(achievementId, steps, callback); }
        public void UnlockAchievement(string achievementId, Action<bool> callback) { client.UnlockAchievement(achievementId, callback); }
    }
}
