namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// State of a quest.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// Offered quests may have reminder notifications that tell the user they've been offered this quest. There are no actions that can be taken upon an offered quest until it becomes open.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// Open quests may be discovered by users and displayed in a user interface (provided any prerequisites have been completed).
        /// </summary>
        Open = 2,

        /// <summary>
        /// Accepted quests can be completed. Minimal information about accepted quests may be available.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// A completed quest has been succefully completed by a user and awarded.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// Expired quests were once available to users but are no longer available, and cannot yet be seen by the game.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// Failed quests were available but someone could not satisfy the quests requirements before the end time and is not awarded.
        /// </summary>
        Failed = 6,
    }
}
