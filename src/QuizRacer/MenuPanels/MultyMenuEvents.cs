/*
 * Runs a multiplayer menu panel. Each frame it hides the status label once its countdown runs out,
 * auto-accepts a flagged pending invitation, and turns the multiplayer state into status messages.
 * The quick match and inbox buttons store the local player's data as a '#'-joined string in
 * GoogleManager, start matchmaking and hide the panel. The shared processed flag blocks repeated
 * starts until Update sees a later state.
 */
using System;
using DataManager.GameLogic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using SistemaMultijugador.GameLogic;

namespace QuizRacer.MenuPanels
{
    public class MultyMenuEvents : MonoBehaviour
    {
        private const float ERROR_STATUS_TIMEOUT = 10.0f;
        private const float INFO_STATUS_TIMEOUT = 2.0f;

        /// <summary>
        /// Seconds left before HandleStatusUpdate hides statusText; ShowStatus sets it to 10 for
        /// errors and 2 for info.
        /// </summary>
        private float mStatusCountdown;

        public GameObject statusText;
        /// <summary>
        /// Last message shown; ShowStatus ignores a repeat, so showing the same message every frame
        /// does not restart the countdown.
        /// </summary>
        private string mStatusMsg;

        /// <summary>
        /// Set when a search starts and cleared by Update on SetupFailed, Aborted, Finished or
        /// Playing, so another search can begin only after one of those states.
        /// </summary>
        bool processed = false;

		// UI de la puntuación
		public Text MispuntosText;
		public Text PuntosOponenteText;

		// Puntos necesarios para ganar el juego
		public int PuntosParaGanar;

        private void Start()
        {
        }

		// Actualiza los estados del juego
        private void Update()
        {
            HandleStatusUpdate();

            UpdateInvitation();

            if (SistemaMultijugador.GameLogic.Multijugador.Instance == null)
                return;

            switch (SistemaMultijugador.GameLogic.Multijugador.Instance.State)
            {
                case Multijugador.RaceState.SettingUp:
                    if (statusText != null)
                    {
                        // Clearing the stored message makes ShowStatus accept this text again each
                        // frame, resetting the 2-second countdown so the label stays up for the
                        // whole setup.
                        mStatusMsg = null;
                        ShowStatus("Waiting for opponents...", false);
                    }
                    break;
                case Multijugador.RaceState.SetupFailed:

                    // Because the text differs from the setup message, it is shown for 10 seconds
                    // before CleanUp runs.
                    ShowStatus("Game setup failed", true);
                    SistemaMultijugador.GameLogic.Multijugador.Instance.CleanUp();
                    processed = false;
                    break;
                case Multijugador.RaceState.Aborted:
                    ShowStatus("Race Aborted.", true);
                    SistemaMultijugador.GameLogic.Multijugador.Instance.CleanUp();
                    processed = false;
                    break;
                case Multijugador.RaceState.Finished:
					processed = false;
                    break;
                case Multijugador.RaceState.Playing:
					processed = false;

                    break;
                default:
                    Debug.Log("RaceManager.Instance.State = " + Multijugador.Instance.State);
                    break;
            }

        }

        public void IncrementarPuntos(int cantidad)
        {
			GoogleManager.Instance.MisPuntos += cantidad;

			// The score text replaces the '#'-joined data that was stored when the match started.
			GoogleManager.Instance.DatosMultyJugador = GoogleManager.Instance.MisPuntos.ToString ();
            SistemaMultijugador.GameLogic.Multijugador.Instance.SendData (string.Empty);
           
        }
			


        private void HandleStatusUpdate()
        {
            if (statusText.activeSelf)
            {
                mStatusCountdown -= Time.deltaTime;
                if (mStatusCountdown <= 0.0f)
                {
                    statusText.SetActive(false);
                }
            }
        }


        public void UpdateInvitation()
        {
            if (InvitationManager.Instance == null) {
				return;
			}


            Invitation currentInvitation = InvitationManager.Instance.Invitation;
            // Clearing before accepting keeps the next frame from accepting the same invitation
            // again.
            if (currentInvitation != null && InvitationManager.Instance.ShouldAutoAccept) {
                InvitationManager.Instance.Clear();
                Multijugador.AcceptInvitation(currentInvitation.InvitationId);
            }
        }


		private void ShowStatus(string msg, bool error)
        {
            if (msg != mStatusMsg)
            {
                mStatusMsg = msg;
                statusText.SetActive(true);
                statusText.GetComponentInChildren<Text>().text = msg;

                // Both branches force full opacity; only the timeout differs.
                if (error)
                {
                    Color colorVal = statusText.GetComponent<Text>().color;
                    colorVal.a = 1.0f;
                    statusText.GetComponent<Text>().color = colorVal;
                    mStatusCountdown = ERROR_STATUS_TIMEOUT;
                }
                else
                {
                    Color colorVal = statusText.GetComponent<Text>().color;
                    colorVal.a = 1.0f;

                    statusText.GetComponent<Text>().color = colorVal;

                    mStatusCountdown = INFO_STATUS_TIMEOUT;
                }
            }
        }

        public void OnQuickMatch()
        {

			if (processed) {
				return;
			}

			processed = true;

			// Anteriores datos multyJugador RIVAL, para el menú multyMenu
			GoogleManager.Instance.DatosMultyJugadorRival =null;

			// Al iniciar la búsqueda, guardamos los datos del AVATAR
			string[] datos = new string[10];
			// Only three of the ten slots are set; the null ones join as empty text, giving e.g.
			// "Cliente##42" followed by seven '#'.
			datos[0] = "Cliente";
			datos[1] = "";
			// The upper bound of the integer Random.Range is exclusive, so the value is 1 to
			// 1000000.
			datos[2] = UnityEngine.Random.Range(1,1000001).ToString();
			GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(datos);

            SistemaMultijugador.GameLogic.Multijugador.CreateQuickGame();

			// Desactivamos el menú
			this.gameObject.SetActive(false);
        }

        public void OnInvite()
        {
            Multijugador.CreateWithInvitationScreen();
        }

        public void OnInboxClicked()
        {
			if (!GoogleManager.Instance.Authenticated) {

				// Without sign-in a notice is shown and processed stays false, so the button can
				// be pressed again.
				GameObject.Find ("Inventario").GetComponent<Conversaciones>().IniciarAvisos(8);
				return;
			}

			if (processed) {
				return;
			}

			processed = true;

			// Anteriores datos multyJugador RIVAL, para el menú multyMenu
			GoogleManager.Instance.DatosMultyJugadorRival =null;

			// Al iniciar la búsqueda, guardamos los datos del AVATAR
			GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(new string[]{ "Cliente" , "" ,UnityEngine.Random.Range(1,1000001).ToString()  });

			// Unlike the quick match path, exactly three values are joined here, e.g.
			// "Cliente##42".
			Multijugador.AcceptFromInbox();

			// Desactivamos el menú
			this.gameObject.SetActive(false);
        }

        public void OnSignoutClicked()
        {

			// The game session is cleaned up before signing out of Play Games.
			if (Multijugador.Instance != null) {
			
				Multijugador.Instance.CleanUp ();
			
			}
			Debug.Log ("Signing out...");

			if (PlayGamesPlatform.Instance != null) {
				PlayGamesPlatform.Instance.SignOut ();
			} else {
				Debug.Log ("PG Instance is null!");
			}
        }


        /// <summary>
        /// Needs at least one element, since valores[0] is read first; {"a","","7"} becomes "a##7".
        /// </summary>
        public string StringArrayJoin(string[] valores)
        {

            string joiner = valores[0];
            for (int i = 1; i < valores.Length; i++)
            {
                joiner += "#" + valores[i];
            }
            return joiner;
        }

        public string[] StringArraySplit(string datos)
        {

            // Reverses StringArrayJoin: "a##7" gives three parts with an empty middle, but a value
            // that itself holds '#' splits into extra parts.
            return datos.Split('#');
        }
    }
}
