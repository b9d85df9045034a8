namespace GooglePlayGames.BasicApi.Events
{
    using UnityEngine;

    /// <summary>
    /// Visibility ("state") of an event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event is hidden (does not appear in UI by default).
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event is revealed (appears in default UI).
        /// </summary>
        Revealed = 2
    }
}
