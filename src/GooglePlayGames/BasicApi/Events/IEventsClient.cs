namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Client for fetching and incrementing events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events for the current player.
        /// </summary>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event with the given id.
        /// </summary>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event with the given id by the given number of steps.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
