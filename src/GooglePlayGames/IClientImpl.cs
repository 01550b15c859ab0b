/*
 * Builds the PlatformConfiguration and a TokenClient for a player ID, and fetches PlayerStats for
 * a native client pointer, passing a status code and the stats to a callback.
 */
using System;
using Google.Developers;
using GooglePlayGames;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using Debug = UnityEngine.Debug;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration();

		TokenClient CreateTokenClient(string playerId, bool reset);

		void GetPlayerStats(IntPtr apiClientPtr, Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
	}
}
