using System.Collections.Generic;
using System.Text;
using DataManager.GameLogic;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

namespace SistemaMultijugador.GameLogic
{
    /// <summary>
    /// A head-to-head match between two players: creating or joining it, sending this player's data
    /// and receiving the rival's into GoogleManager. Instance is null until a match is asked for, and
    /// again once it is left.
    /// </summary>
    public class Multijugador : RealTimeMultiplayerListener
    {
        public enum RaceState { SettingUp, SetupFailed, Aborted, Playing, Finished }

        public static Multijugador Instance { get; private set; }
        public RaceState State { get; private set; }

        // A new match, setting up; each call asks the room for one opponent (1, 1).
        static Multijugador Nuevo()
        {
            Instance = new Multijugador();
            Instance.State = RaceState.SettingUp;
            return Instance;
        }

        public static void CreateQuickGame() { PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, Nuevo()); }
        public static void CreateWithInvitationScreen() { PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(1, 1, 0, Nuevo()); }
        public static void AcceptFromInbox() { PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(Nuevo()); }
        public static void AcceptInvitation(string invitationId) { PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitationId, Nuevo()); }

        /// <summary>The participants in the room, this player included: 2 in a match, 1 once the rival left, 0 outside.</summary>
        public List<Participant> GetRacers()
        {
            return Instance == this ? PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants() : new List<Participant>();
        }

        /// <summary>Sends datos to the rival; string.Empty sends GoogleManager.DatosMultyJugador.</summary>
        public void SendData(string datos)
        {
            if (datos == string.Empty) datos = GoogleManager.Instance.DatosMultyJugador;
            if (Instance == this && datos != null) PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, Encoding.UTF8.GetBytes(datos));
        }

        /// <summary>Leaves the room. Instance stays, Finished, until the room says it was left (next frame).</summary>
        public void Terminado()
        {
            if (Instance == this) PlayGamesPlatform.Instance.RealTime.LeaveRoom();
            State = RaceState.Finished;
        }

        public void CleanUp()
        {
            Terminado();
            if (Instance == this) Instance = null;
        }

        public void OnRoomConnected(bool success)
        {
            State = success ? RaceState.Playing : RaceState.SetupFailed;
            if (!success) return;
            GoogleManager.Instance.Conectado = true;
            foreach (Participant p in GetRacers())
                if (p.ParticipantId != PlayGamesPlatform.Instance.RealTime.GetSelf().ParticipantId) GoogleManager.Instance.NombreRival = p.DisplayName;
        }

        public void OnLeftRoom()
        {
            if (Instance == this) Instance = null;
        }

        public void OnParticipantLeft(Participant participant) { Abandono(); }

        public void OnPeersDisconnected(string[] participantIds) { Abandono(); }

        void Abandono()
        {
            if (State == RaceState.Playing) State = RaceState.Aborted;
        }

        /// <summary>The rival's data, in the '#' fields the lobby and the level send: [8] avatar.</summary>
        public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
        {
            string datos = Encoding.UTF8.GetString(data);
            GoogleManager.Instance.DatosMultyJugadorRival = datos;
            foreach (Participant p in GetRacers())
                if (p.ParticipantId == senderId) GoogleManager.Instance.NombreRival = p.DisplayName;
            string[] campos = datos.Split('#');
            int avatar;
            if (campos.Length > 8 && int.TryParse(campos[8], out avatar)) GoogleManager.Instance.AvatarRival = avatar;
        }
    }
}
