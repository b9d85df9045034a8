namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface used to receive notifications when messages are sent or disconnections occur.
    /// All events are published in the game thread.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Notification of a received message.
        /// 
        /// data - The message data.
        /// isReliableMessage - true if this is a reliable message. Reliable and unreliable
        /// messages are queued independently.
        /// </summary>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Notification of a disconnected peer.
        /// 
        /// remoteEndpointId - The peer which disconnected.
        /// </summary>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
