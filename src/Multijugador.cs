using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace SistemaMultijugador.GameLogic
{
    /// <summary>
    /// A head-to-head match between two players: creating or joining it, sending this player's data
    /// and receiving the rival's into GoogleManager. Instance stays null until a match is made.
    /// </summary>
    public class Multijugador
    {
        const string Pendiente = "issue 8: Head-to-head matches between two running instances";

        public enum RaceState { SettingUp, SetupFailed, Aborted, Playing, Finished }

        public static Multijugador Instance { get; private set; }
        public RaceState State { get; private set; }

        public static void CreateQuickGame() { throw new NotImplementedException(Pendiente); }
        public static void CreateWithInvitationScreen() { throw new NotImplementedException(Pendiente); }
        public static void AcceptFromInbox() { throw new NotImplementedException(Pendiente); }
        public static void AcceptInvitation(string invitationId) { throw new NotImplementedException(Pendiente); }

        public List<Participant> GetRacers() { throw new NotImplementedException(Pendiente); }
        public void SendData(string datos) { throw new NotImplementedException(Pendiente); }
        public void Terminado() { throw new NotImplementedException(Pendiente); }
        public void CleanUp() { throw new NotImplementedException(Pendiente); }
    }
}
