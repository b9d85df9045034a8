namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status for operations affecting saved games.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// The request succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The request timed out.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// The user is not authenticated.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// An error occurred in the input parameters to a method.
        /// </summary>
        BadInputError = -4
    }
}
