namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Strategy to use for resolving conflicts.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Resolves using the data with the longest elapsed playtime.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Resolve using the original data.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Resolve using the un-merged data.
        /// </summary>
        UseUnmerged
    }
}
