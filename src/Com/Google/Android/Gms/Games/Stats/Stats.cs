using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Loads statistics about the current player.
    /// </summary>
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    /// <summary>
    /// Result of loading the player statistics.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result
    {
        /// <summary>
        /// Extends Result, so one object carries both the status and the loaded player statistics.
        /// </summary>
        PlayerStats getPlayerStats();
    }
}
