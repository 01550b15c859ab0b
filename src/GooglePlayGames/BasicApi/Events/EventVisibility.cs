using Google.Developers;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Values start at 1, so a zero-initialised field matches no member.
	/// </summary>
	public enum EventVisibility
	{
        // The Event is not visible to players unless they have some previous knowledge of its
        // existence.
        Hidden = 1,

        // The Event is revealed to all players.
        Revealed = 2
	}

}
