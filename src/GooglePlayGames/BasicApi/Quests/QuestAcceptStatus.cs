namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status for an accept operation.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The accept operation was successful.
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
        /// No quest matches the given ID. Most likely, this quest is preset locally, but was
        /// later deleted from the server.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest is upcoming, but it has not reached it's starting date yet.
        /// </summary>
        QuestNotStarted = 6,

        /// <summary>
        /// The server didn't respond within a reasonable amount of time.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// A parameter to a method was invalid. Most likely this will not be returned by calls
        /// made through this SDK.
        /// </summary>
        BadInput = 1
    }
}
