using Google.Developers;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// ReadCacheOrNetwork is 0, so an unset field defaults to cache-first reads.
	/// </summary>
	public enum DataSource
	{
        // Retrieve cached. If not stale expired, won't perform a network operation.
        ReadCacheOrNetwork = 0,

        // Do not read from cache. Always attempt retrieval from network.
        ReadNetworkOnly = 1,
	}

}
