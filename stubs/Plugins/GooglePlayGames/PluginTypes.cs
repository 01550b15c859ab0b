// Stand-ins for the Play Games plugin types that src's vendored plugin files name. Only
// IPlayGamesClient does work (DummyClient implements it); the device clients are not rebuilt, and
// the empty namespaces satisfy src's using directives.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace Google.Developers { }
namespace GooglePlayGames.BasicApi.Nearby { }
namespace GooglePlayGames.BasicApi.SavedGame { }

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void SubmitScore(string leaderboardId, long score, Action<bool> callback);
        void ShowLeaderboardUI(string leaderboardId);
        void IncrementAchievement(string achievementId, int steps, Action<bool> callback);
        void UnlockAchievement(string achievementId, Action<bool> callback);
    }

    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();
    }

    public enum CommonStatusCodes { Success = 0 }

    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string message) { UnityEngine.Debug.Log(message); }
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    class PlatformConfiguration { }
}

namespace GooglePlayGames.Native
{
    /// <summary>
    /// The device client: there is no device here, so it answers as DummyClient does.
    /// </summary>
    class NativeClient : DummyClient
    {
        internal NativeClient(PlayGamesClientConfiguration configuration, IClientImpl clientImpl) { }
    }
}

namespace GooglePlayGames.Android
{
    /// <summary>
    /// The Android bridge: there is no device here to bridge to.
    /// </summary>
    class AndroidClient : IClientImpl
    {
        public PlatformConfiguration CreatePlatformConfiguration() { throw new NotSupportedException("no Android device"); }
        public TokenClient CreateTokenClient(string playerId, bool reset) { throw new NotSupportedException("no Android device"); }

        public void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback)
        {
            throw new NotSupportedException("no Android device");
        }
    }
}
