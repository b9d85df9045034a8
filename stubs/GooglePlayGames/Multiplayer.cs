// Stand-in for the Google Play Games plugin's real-time multiplayer types (invitation, participant); the transport is issue 8.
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
}
