// Stand-in for the Google Play Games plugin's real-time multiplayer client (PlayGamesPlatform.Instance.RealTime): two
// running instances of the game on this machine meet over loopback TCP on JUEGO_PUERTO (default 47020). The one that opens
// a room listens on the port and the other connects. One text line a message: a newcomer says "rapida <name>" (quick game),
// "consulta <name>" (asks for an invitation) or "acepto <invitation> <name>"; the host answers "sala <name>",
// "invitacion <id> <name>" or "no". In a room: "m <base64 data>" and "salir" (left). Sockets are never waited on: they
// are read during frames (PlayGamesHelperObject) and every callback runs there.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class SalaTiempoReal
    {
        enum Modo { Nada, Rapida, Invitacion, Bandeja, Aceptando }

        const long Reintento = 200; // wall-clock ms between attempts to reach the other instance

        Modo modo;
        RealTimeMultiplayerListener oyente;
        TcpListener escucha;
        readonly List<Conexion> entrantes = new List<Conexion>();
        Conexion par;       // the other participant, or the host this instance asked to join
        Conexion consulta;  // a question for invitations in flight
        bool conectado;
        Participant yo, rival;
        string invitacion;
        readonly List<Invitation> bandeja = new List<Invitation>();
        readonly HashSet<string> vistas = new HashSet<string>();
        InvitationReceivedDelegate delegado;
        readonly List<Action> pendientes = new List<Action>();
        readonly Stopwatch reloj = Stopwatch.StartNew();
        long ultimoIntento = -Reintento;

        static int Puerto
        {
            get
            {
                int p;
                return int.TryParse(Environment.GetEnvironmentVariable("JUEGO_PUERTO"), out p) ? p : 47020;
            }
        }

        static string Nombre { get { return PlayGamesPlatform.Instance.localUser.userName; } }

        internal void RegistrarDelegado(InvitationReceivedDelegate d)
        {
            delegado = d;
            PlayGamesHelperObject.Asegurar();
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            if (!Empezar(Modo.Rapida, listener)) return;
            Unirse("rapida " + Nombre);
        }

        public void CreateWithInvitationScreen(uint minOpponents, uint maxOppponents, uint variant, RealTimeMultiplayerListener listener)
        {
            if (!Empezar(Modo.Invitacion, listener)) return;
            invitacion = Guid.NewGuid().ToString("N").Substring(0, 8);
            if (!Escuchar()) Fallar();
        }

        /// <summary>Accepts the newest invitation in the inbox; an empty inbox stays open until one arrives.</summary>
        public void AcceptFromInbox(RealTimeMultiplayerListener listener)
        {
            if (!Empezar(Modo.Bandeja, listener)) return;
            if (bandeja.Count > 0) Aceptar(bandeja[bandeja.Count - 1].InvitationId);
        }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
        {
            if (!Empezar(Modo.Aceptando, listener)) return;
            Aceptar(invitationId);
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            if (conectado && rival != null) par.Enviar("m " + Convert.ToBase64String(data));
        }

        /// <summary>Self and the other participant while each is in the room; none outside a room.</summary>
        public List<Participant> GetConnectedParticipants()
        {
            List<Participant> l = new List<Participant>();
            if (!conectado) return l;
            l.Add(yo);
            if (rival != null) l.Add(rival);
            l.Sort((a, b) => string.CompareOrdinal(a.ParticipantId, b.ParticipantId));
            return l;
        }

        public Participant GetSelf() { return yo; }

        public void LeaveRoom()
        {
            RealTimeMultiplayerListener o = oyente;
            if (conectado && rival != null) par.Enviar("salir");
            Cerrar();
            if (o != null) pendientes.Add(() => o.OnLeftRoom());
        }

        // ---- the stand-in's own part ----

        bool Empezar(Modo m, RealTimeMultiplayerListener listener)
        {
            Cerrar();
            PlayGamesHelperObject.Asegurar();
            oyente = listener;
            modo = m;
            if (PlayGamesPlatform.Instance.localUser.authenticated) return true;
            Fallar();
            return false;
        }

        void Cerrar()
        {
            if (par != null) par.Cerrar();
            foreach (Conexion c in entrantes) c.Cerrar();
            entrantes.Clear();
            if (escucha != null) escucha.Stop();
            escucha = null;
            par = null;
            conectado = false;
            rival = null;
            oyente = null;
            modo = Modo.Nada;
        }

        void Fallar()
        {
            RealTimeMultiplayerListener o = oyente;
            pendientes.Add(() => o.OnRoomConnected(false));
            modo = Modo.Nada;
        }

        bool Escuchar()
        {
            try
            {
                escucha = new TcpListener(IPAddress.Loopback, Puerto);
                escucha.Start();
                return true;
            }
            catch (SocketException)
            {
                escucha = null;
                return false;
            }
        }

        static Conexion Conectar()
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                s.Connect(IPAddress.Loopback, Puerto);
                return new Conexion(s);
            }
            catch (SocketException)
            {
                s.Dispose();
                return null;
            }
        }

        // Quick game: join the instance listening, or listen when none is.
        void Unirse(string saludo)
        {
            ultimoIntento = reloj.ElapsedMilliseconds;
            par = Conectar();
            if (par != null) par.Enviar(saludo);
            else Escuchar();
        }

        void Aceptar(string id)
        {
            modo = Modo.Aceptando;
            invitacion = id;
            bandeja.RemoveAll(i => i.InvitationId == id);
            par = Conectar();
            if (par != null) par.Enviar("acepto " + id + " " + Nombre);
            else Fallar();
        }

        void EnSala(Conexion c, bool anfitrion, string nombreRival)
        {
            par = c;
            conectado = true;
            yo = new Participant { ParticipantId = anfitrion ? "p_1" : "p_2", DisplayName = Nombre };
            rival = new Participant { ParticipantId = anfitrion ? "p_2" : "p_1", DisplayName = nombreRival };
            if (escucha != null) escucha.Stop();
            escucha = null;
            oyente.OnRoomConnected(true);
        }

        static string Resto(string linea, int campos)
        {
            string[] p = linea.Split(new[] { ' ' }, campos + 1);
            return p.Length > campos ? p[campos] : "";
        }

        /// <summary>One frame's work: callbacks due, newcomers, answers, room messages and the invitation question.</summary>
        internal void Sondear()
        {
            foreach (Action a in pendientes.ToArray()) { pendientes.Remove(a); a(); }
            while (escucha != null && escucha.Pending()) entrantes.Add(new Conexion(escucha.AcceptSocket()));
            foreach (Conexion c in entrantes.ToArray()) Recibir(c);
            if (par != null && !conectado) Respuesta();
            else if (conectado && rival != null) Mensajes();
            if (modo == Modo.Rapida && par == null && escucha == null && reloj.ElapsedMilliseconds - ultimoIntento >= Reintento)
                Unirse("rapida " + Nombre);
            Invitaciones();
        }

        // A newcomer's first line decides: join this room, learn its invitation, or be turned away.
        void Recibir(Conexion c)
        {
            string l = c.Siguiente();
            if (l == null)
            {
                if (c.Cerrada) { entrantes.Remove(c); c.Cerrar(); }
                return;
            }
            entrantes.Remove(c);
            bool libre = !conectado && escucha != null;
            if (libre && modo == Modo.Rapida && l.StartsWith("rapida "))
            {
                c.Enviar("sala " + Nombre);
                EnSala(c, true, Resto(l, 1));
                return;
            }
            if (libre && modo == Modo.Invitacion && l.StartsWith("acepto ") && l.Split(' ')[1] == invitacion)
            {
                c.Enviar("sala " + Nombre);
                EnSala(c, true, Resto(l, 2));
                return;
            }
            c.Enviar(libre && modo == Modo.Invitacion && l.StartsWith("consulta ") ? "invitacion " + invitacion + " " + Nombre : "no");
            c.Cerrar();
        }

        // The host's answer to this instance's request to join.
        void Respuesta()
        {
            string l = par.Siguiente();
            if (l != null && l.StartsWith("sala "))
            {
                EnSala(par, false, Resto(l, 1));
                return;
            }
            if (l == null && !par.Cerrada) return;
            par.Cerrar();
            par = null;
            if (modo == Modo.Aceptando) Fallar(); // the invitation is gone; a quick game tries again
        }

        void Mensajes()
        {
            string l;
            while (conectado && rival != null && (l = par.Siguiente()) != null)
            {
                if (l.StartsWith("m ")) oyente.OnRealTimeMessageReceived(true, rival.ParticipantId, Convert.FromBase64String(l.Substring(2)));
                else if (l == "salir")
                {
                    Participant p = rival;
                    rival = null;
                    oyente.OnParticipantLeft(p);
                }
            }
            if (conectado && rival != null && par.Cerrada)
            {
                string id = rival.ParticipantId;
                rival = null;
                oyente.OnPeersDisconnected(new[] { id });
            }
        }

        // Signed in, with a delegate and in no room of its own: asks the port for an invitation now and then.
        void Invitaciones()
        {
            if (consulta != null)
            {
                string l = consulta.Siguiente();
                if (l == null && !consulta.Cerrada) return;
                consulta.Cerrar();
                consulta = null;
                if (l != null && l.StartsWith("invitacion "))
                {
                    string id = l.Split(' ')[1];
                    if (!vistas.Add(id)) return;
                    Invitation inv = new Invitation { InvitationId = id };
                    bandeja.Add(inv);
                    if (modo == Modo.Bandeja) Aceptar(id);
                    else if (delegado != null) delegado(inv, false);
                }
                return;
            }
            if (delegado == null || !PlayGamesPlatform.Instance.localUser.authenticated || (modo != Modo.Nada && modo != Modo.Bandeja)
                || reloj.ElapsedMilliseconds - ultimoIntento < Reintento) return;
            ultimoIntento = reloj.ElapsedMilliseconds;
            consulta = Conectar();
            if (consulta != null) consulta.Enviar("consulta " + Nombre);
        }

        /// <summary>A non-blocking socket that reads and writes whole lines.</summary>
        class Conexion
        {
            readonly Socket s;
            readonly Decoder decodificador = Encoding.UTF8.GetDecoder();
            readonly StringBuilder entrada = new StringBuilder();
            readonly Queue<string> lineas = new Queue<string>();
            readonly List<byte> salida = new List<byte>();
            readonly byte[] buffer = new byte[65536];
            readonly char[] letras = new char[65536];
            bool rota;

            public Conexion(Socket socket)
            {
                s = socket;
                s.Blocking = false;
                s.NoDelay = true;
            }

            /// <summary>Set once the other end closed or the socket failed (lines already received still come out).</summary>
            public bool Cerrada { get; private set; }

            public void Enviar(string linea)
            {
                salida.AddRange(Encoding.UTF8.GetBytes(linea + "\n"));
                Vaciar();
            }

            void Vaciar()
            {
                if (rota || salida.Count == 0) return;
                try { salida.RemoveRange(0, s.Send(salida.ToArray())); }
                catch (SocketException e) { if (e.SocketErrorCode != SocketError.WouldBlock) rota = true; }
                catch (ObjectDisposedException) { rota = true; }
            }

            /// <summary>The next whole line received, or null when none is waiting.</summary>
            public string Siguiente()
            {
                Vaciar();
                try
                {
                    while (!Cerrada && s.Poll(0, SelectMode.SelectRead))
                    {
                        int n = s.Receive(buffer);
                        if (n == 0) { Cerrada = true; break; }
                        entrada.Append(letras, 0, decodificador.GetChars(buffer, 0, n, letras, 0));
                    }
                }
                catch (SocketException e) { if (e.SocketErrorCode != SocketError.WouldBlock) Cerrada = true; }
                catch (ObjectDisposedException) { Cerrada = true; }
                if (rota) Cerrada = true;
                string t = entrada.ToString();
                int fin;
                while ((fin = t.IndexOf('\n')) >= 0)
                {
                    lineas.Enqueue(t.Substring(0, fin));
                    t = t.Substring(fin + 1);
                }
                entrada.Clear().Append(t);
                return lineas.Count > 0 ? lineas.Dequeue() : null;
            }

            public void Cerrar()
            {
                Vaciar();
                try { s.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
                s.Dispose();
            }
        }
    }
}
