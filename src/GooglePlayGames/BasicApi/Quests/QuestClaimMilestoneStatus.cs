namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status for a claim milestone operation.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The claim operation was successful.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The user is not authorized to accept the quest.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// This state should not be possible. If it happens anyways, the message contains
        /// the reason why.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The milestone was already claimed. Most likely, the operation succeeded earlier
        /// but the connection was closed before the completion callback was invoked
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// An internal error occured while attempting to claim the milestone's reward.
        /// </summary>
        MilestoneClaimFailed = 6,

        /// <summary>
        /// The server didn't respond within a reasonable amount of time.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// A parameter to a method was invalid.
        /// </summary>
        BadInput = 1
    }
}
