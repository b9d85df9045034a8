using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    /// <summary>
    /// A client for authorizing this player to use server-side APIs.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Tries to synchronously return a cached email.
        /// <p>
        /// If there is no cached email available, return the empty string.
        /// </p>
        /// </summary>
        String GetEmail();

        /// <summary>
        /// Retrieves the email, telling the system to load if if not already cached.
        /// </summary>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// Gets access token to talk to Google's servers
        String GetAccessToken();

        /// <summary>
        /// Asynchronously gets an id token for use with requestIdToken.
        /// </summary>
        void GetIdToken(String serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale used when retrieving an id token or other information.
        /// </summary>
        void SetRationale(string rationale);
    }
}
