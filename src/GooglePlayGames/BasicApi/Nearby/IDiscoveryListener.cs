namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface to handle discovery notifications.
    /// All events are published in the game thread.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when we have found a nearby endpoint that is advertising
        /// for our service.
        /// </summary>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when we have lost an endpoint that is no longer advertising for
        /// our service.
        /// </summary>
        void OnEndpointLost(string lostEndpointId);
    }
}
