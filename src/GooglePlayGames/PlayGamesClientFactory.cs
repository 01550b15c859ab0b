/*
 * Chooses the Play Games client for the current runtime: inside the editor it returns a
 * DummyClient, and on any other platform a NativeClient built from the configuration and a new
 * AndroidClient.
 */
using GooglePlayGames;
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.OurUtils;

using UnityEngine;

namespace GooglePlayGames
{
    class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            if (Application.isEditor)
            {
                GooglePlayGames.OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                GooglePlayGames.OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
                return new GooglePlayGames.Native.NativeClient(config, new AndroidClient());
            }
        }
    }
}
