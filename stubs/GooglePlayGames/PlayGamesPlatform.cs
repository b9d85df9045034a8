// Stand-in for the Google Play Games plugin's PlayGamesPlatform: a local player signs in (name from JUEGO_JUGADOR), saved games and leaderboards are files under Application.persistentDataPath/Google (leaderboards answer at the next frame, as the service does); real-time multiplayer is SalaTiempoReal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instancia;
        public static PlayGamesPlatform Instance
        {
            get { if (instancia == null) instancia = new PlayGamesPlatform(); return instancia; }
        }

        readonly JugadorLocal jugador = new JugadorLocal();
        public ILocalUser localUser { get { return jugador; } }
        public ISavedGameClient SavedGame { get; } = new PartidasGuardadas();

        internal static string Carpeta(string sub)
        {
            string c = Path.Combine(Application.persistentDataPath, "Google", sub);
            Directory.CreateDirectory(c);
            return c;
        }

        public void SignOut() { jugador.authenticated = false; }

        public ILeaderboard CreateLeaderboard() { return new Tablero(); }

        public GooglePlayGames.BasicApi.Multiplayer.SalaTiempoReal RealTime { get; } = new GooglePlayGames.BasicApi.Multiplayer.SalaTiempoReal();

        /// <summary>The one delegate told of the invitations that reach this player while signed in.</summary>
        public void RegisterInvitationDelegate(InvitationReceivedDelegate deleg) { RealTime.RegistrarDelegado(deleg); }

        static string ArchivoTablero(string id) { return Path.Combine(Carpeta("Tableros"), id + ".txt"); }

        // Lines "userID<TAB>value", best first.
        static List<Puntaje> Leer(string id)
        {
            string archivo = ArchivoTablero(id);
            if (!File.Exists(archivo)) return new List<Puntaje>();
            return File.ReadAllLines(archivo).Select(l => l.Split('\t'))
                .Select(c => new Puntaje { userID = c[0], value = long.Parse(c[1]) })
                .OrderByDescending(p => p.value).ToList();
        }

        // Keeps each player's best score.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!jugador.authenticated) { callback?.Invoke(false); return; }
            Dictionary<string, long> mejores = Leer(board).ToDictionary(p => p.userID, p => p.value);
            long anterior;
            if (!mejores.TryGetValue(jugador.id, out anterior) || score > anterior) mejores[jugador.id] = score;
            File.WriteAllLines(ArchivoTablero(board), mejores.Select(m => m.Key + "\t" + m.Value));
            callback?.Invoke(true);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            PlayGamesHelperObject.RunOnGameThread(() => callback(Leer(leaderboardID).ToArray()));
        }

        // A local player's id is its name, so every id is its own profile.
        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            PlayGamesHelperObject.RunOnGameThread(() => callback(userIDs.Select(i => (IUserProfile)new Perfil { userName = i }).ToArray()));
        }

        /// <summary>
        /// Writes each board's ranking to the log instead of showing the plugin's leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            foreach (string archivo in Directory.GetFiles(Carpeta("Tableros"), "*.txt").OrderBy(a => a))
            {
                string id = Path.GetFileNameWithoutExtension(archivo);
                Debug.Log("Tablero " + id);
                List<Puntaje> lista = Leer(id);
                for (int i = 0; i < lista.Count; i++) Debug.Log("#" + (i + 1) + " " + lista[i].userID + " " + lista[i].formattedValue);
            }
        }

        class Perfil : IUserProfile
        {
            public string userName { get; set; }
            public string id { get; set; }
        }

        class JugadorLocal : Perfil, ILocalUser
        {
            public bool authenticated { get; set; }

            /// <summary>
            /// Sign-in always succeeds here, with the name from JUEGO_JUGADOR or "Jugador". The
            /// plugin instead signs in a Google account, which can fail.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                string nombre = Environment.GetEnvironmentVariable("JUEGO_JUGADOR");
                userName = id = string.IsNullOrEmpty(nombre) ? "Jugador" : nombre;
                authenticated = true;
                callback(true);
            }
        }

        class Puntaje : IScore
        {
            public string userID { get; set; }
            public long value { get; set; }
            public string formattedValue { get { return value.ToString(); } }
        }

        class Tablero : ILeaderboard
        {
            public string id { get; set; }
            public string title { get { return id; } }
            public IScore[] scores { get; private set; } = new IScore[0];

            public void LoadScores(Action<bool> callback)
            {
                Instance.LoadScores(id, s => { scores = s; callback(true); });
            }
        }

        // Saved games: one file a name in Google/Partidas/<player id>.
        class PartidasGuardadas : ISavedGameClient
        {
            /// <summary>
            /// Description, cover image and play time are fixed empty or zero here, whatever was
            /// committed. The plugin's metadata keeps the stored values.
            /// </summary>
            class Metadatos : ISavedGameMetadata
            {
                public string Ruta;
                public bool IsOpen { get { return true; } }
                public string Filename { get; set; }
                public string Description { get { return ""; } }
                public string CoverImageURL { get { return ""; } }
                public TimeSpan TotalTimePlayed { get { return TimeSpan.Zero; } }
                public DateTime LastModifiedTimestamp { get { return File.GetLastWriteTime(Ruta); } }
            }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
                ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                if (!Instance.jugador.authenticated) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
                callback(SavedGameRequestStatus.Success, new Metadatos { Filename = filename, Ruta = Path.Combine(Carpeta(Path.Combine("Partidas", Instance.jugador.id)), filename) });
            }

            // An unwritten saved game reads as no bytes.
            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                string ruta = ((Metadatos)metadata).Ruta;
                completedCallback(SavedGameRequestStatus.Success, File.Exists(ruta) ? File.ReadAllBytes(ruta) : new byte[0]);
            }

            /// <summary>
            /// The metadata update is ignored here. The plugin stores the description, play time
            /// and cover image that the update carries.
            /// </summary>
            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
                byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                File.WriteAllBytes(((Metadatos)metadata).Ruta, updatedBinaryData);
                callback?.Invoke(SavedGameRequestStatus.Success, metadata);
            }

            public void Delete(ISavedGameMetadata metadata) { File.Delete(((Metadatos)metadata).Ruta); }

            /// <summary>
            /// Throws in this stub. The plugin opens the saved game and hands any conflict to the
            /// callback.
            /// </summary>
            public void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
                ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
            {
                throw new NotImplementedException("not used by the game: one device never conflicts");
            }

            /// <summary>
            /// Throws in this stub. The plugin shows a saved-game picker.
            /// </summary>
            public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
                bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
            {
                throw new NotImplementedException("not used by the game: no saved-game picker");
            }

            /// <summary>
            /// Throws in this stub. The plugin lists the player's saved games.
            /// </summary>
            public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
            {
                throw new NotImplementedException("not used by the game: it keeps one saved game");
            }
        }
    }
}
