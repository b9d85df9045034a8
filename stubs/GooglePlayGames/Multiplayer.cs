// Stand-in for the Google Play Games plugin's real-time multiplayer types: an invitation, a room participant and the
// listener a room reports to (the transport is SalaTiempoReal).
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
        public string InvitationId { get; set; }
    }

    public class Participant
    {
        public string ParticipantId { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>What a room tells the game, always on the game's thread during a frame.</summary>
    public interface RealTimeMultiplayerListener
    {
        void OnRoomConnected(bool success);
        /// <summary>This player's LeaveRoom is done (told on the next frame).</summary>
        void OnLeftRoom();
        /// <summary>The other participant left the room.</summary>
        void OnParticipantLeft(Participant participant);
        /// <summary>The connection to these participants was lost.</summary>
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }
}
