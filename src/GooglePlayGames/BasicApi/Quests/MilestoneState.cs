namespace GooglePlayGames.BasicApi.Quests {
    /// <summary>
    /// The state of a milestone.
    /// </summary>
    public enum MilestoneState {
        /// <summary>
        /// The milestone has not been started.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// The milestone has not been completed.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// The milestone has been completed but not claimed.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// The milestone has been claimed.
        /// </summary>
        Claimed = 4
    }
}
