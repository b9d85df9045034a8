using GooglePlayGames.BasicApi.Multiplayer;

namespace SistemaMultijugador.GameLogic
{
    /// <summary>
    /// Holds the last head-to-head invitation received, for the lobby to accept.
    /// </summary>
    public class InvitationManager
    {
        public static InvitationManager Instance { get; } = new InvitationManager();

        public Invitation Invitation { get; private set; }
        public bool ShouldAutoAccept { get; private set; }

        public void Clear()
        {
            Invitation = null;
            ShouldAutoAccept = false;
        }
    }
}
