using GooglePlayGames.BasicApi.Multiplayer;

namespace SistemaMultijugador.GameLogic
{
    /// <summary>
    /// Holds the last head-to-head invitation received, for the lobby to accept (GoogleManager
    /// registers OnInvitationReceived on sign-in).
    /// </summary>
    public class InvitationManager
    {
        public static InvitationManager Instance { get; } = new InvitationManager();

        public Invitation Invitation { get; private set; }
        public bool ShouldAutoAccept { get; private set; }

        public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
        {
            Invitation = invitation;
            ShouldAutoAccept = shouldAutoAccept;
        }

        public void Clear()
        {
            Invitation = null;
            ShouldAutoAccept = false;
        }
    }
}
