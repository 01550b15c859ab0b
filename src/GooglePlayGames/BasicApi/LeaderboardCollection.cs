using Google.Developers;
using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// All three enums here start at 1, so a zero-initialised field matches no member.
	/// </summary>
	public enum LeaderboardCollection
	{
        // Leaderboards visible to all players. Analogous to EXTRA_COLLECTION_PUBLIC from Social games.
        Public = 1,

        // Social leaderboard. Filtered to friends circle.
        Social = 2
	}

    public enum LeaderboardStart
    {
        // Analogous to EXTRA_START_TOP_SCORES.
        TopScores = 1,

        // Analogous to EXTRA_START_PLAYER_CENTERED.
        PlayerCentered = 2
    }

    public enum LeaderboardTimeSpan
    {
        // Analogous to EXTRA_TIME_SPAN_DAILY.
        Daily = 1,

        // Analogous to EXTRA_TIME_SPAN_WEEKLY.
        Weekly = 2,

        // Analogous to EXTRA_TIME_SPAN_ALL_TIME.
        AllTime = 3
    }
}
