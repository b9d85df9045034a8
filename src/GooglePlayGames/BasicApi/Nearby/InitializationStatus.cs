namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Outcome of the initialization.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Success, the client is initialized.
        /// </summary>
        Success,

        /// <summary>
        /// Failure. A newer version of this app must be released for there to be compatibility.
        /// Upload and update the new APK in the Play Store using the specified store listing
        /// before trying to enable this API.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// Failure. An internal error occured when trying to initialize the library.
        /// </summary>
        InternalError,
    }
}
