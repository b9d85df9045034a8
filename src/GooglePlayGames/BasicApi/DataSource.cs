using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where to get data from, local cache only, or network only.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Data may be returned from the local cache, or from the network (if not available in the
        /// cache)
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Only read data from the network, never use the cache.
        /// </summary>
        ReadNetworkOnly
    }
}
