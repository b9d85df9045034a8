/*
 * Runs the two-player lobby of the first scene. It builds a room with random or host-chosen rules,
 * trades a '#'-joined status record with the rival through GoogleManager, settles which room both
 * will play, counts down and loads the level scene. Datos is the local record: the role is in slot
 * 0, the room string in 1, a random tie-break number in 2, the ready flag in 3, and the avatar and
 * name in 8 and 9. Each change is published by joining it into
 * GoogleManager.Instance.DatosMultyJugador, which Update and EnviarDatos send while a session
 * exists. Update reads the rival's record each frame, and two once-a-second coroutines share the
 * ContarIniciar, RoomAsignada and counter fields with it.
 */
using DataManager.GameLogic;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MultyPlayerManager : MonoBehaviour
{
    public FacebookAdmin FB;
    public Image Avatar;
    public Text Nombre;
    public Image AvatarRival;
    public Text NombreRival;
    public Slider ColoresSlider;
    public Text CantidadColores;
    /// <summary>
    /// Room this player will play; it is replaced by the rival's room whenever a tie-break in
    /// Update or the countdown goes the rival's way.
    /// </summary>
    Room Tipodejuego;
    public Slider Cantidaddepuntos;
    public GameObject CantidadPuntosObj;
    public Text CantidadPuntosText;
    public Toggle CompetenciaDeCaramelos;
    public Slider CantidadPorCaramelos;
    public GameObject CantidadCaremelosObj;
    public Text CantidadCaramelosText;
    public Toggle RecolectarIngredientes;
    public Slider CantidadIngredientes;
    public GameObject CantidadIngredientesObj;
    public Text CantidadIngredientesText;
    public GameObject CrearPartidaUI;
    public GameObject MensajeCondicionVictoria;
    /// <summary>
    /// Eleven slots after ResetRoom; slots never set stay null and join as empty fields.
    /// </summary>
    private string[] Datos;
    public bool RoomAutomatica;
    /// <summary>
    /// True once this side has settled its room; the countdown only ticks while it is set.
    /// </summary>
    public bool RoomAsignada;
    public bool JuegoComenzado;
    public Text TiposDeCaramelos;
    public Text Puntos;
    public Text RomperBloques;
    public Text CantidadPorCaramelosRoom;
    public Text CantidadIngredientesRoom;
    public GameObject RoomUI;
    public GameObject MenuPrincipal;
    public Toggle Invitar;
    private string DatosAvatarRival;
    /// <summary>
    /// Seconds since the rival's record last changed; ten in a row end the session.
    /// </summary>
    private int ContadorDesconectado;
    private string DatosAnteriores;
    /// <summary>
    /// Countdown value, where 6 means idle: the first tick shows 5 and the level loads when it
    /// reaches 0.
    /// </summary>
    private int ContadorIniciar = 6;
    private bool ContarIniciar;
    private bool ContarDesconectado;
    public Text Estado;
    public Text CuentaIniciar;

    public Inventario IJ;

    // Use this for initialization
    void Start()
    {
        // Must run first, because it creates Datos and Tipodejuego, which CrearRoomAutomatica and
        // every Update index into.
        ResetRoom();
        CrearRoomAutomatica();
        StartCoroutine(CuentaRegresivaIniciar());
        StartCoroutine(ActivarContarDesconectado());
        StartCoroutine(EnviarDatos());
        Reinicio();
        GoogleManager.Instance.RoomMultyJugador = null;
    }
    /// <summary>
    /// Picks the status message when a lobby starts. If GoogleManager still flags a connection, a
    /// session has ended, so the flag is cleared and the menu reopened, and EstabaConectado
    /// (recorded by Reiniciarr, cleared by Cerrar) chooses between the rival-left and
    /// connection-failure texts. The message arrays are indexed by Idioma, so its value must be 0
    /// to 4.
    /// </summary>
    void Reinicio()
    {
        if (GoogleManager.Instance.Conectado)
        {
            GoogleManager.Instance.Conectado = false;
            MenuPrincipal.SetActive(true);
            GoogleManager.Instance.Progress.Cargo = true;
            GoogleManager.Instance.RoomMultyJugador = null;
            if (DataManager.GameLogic.GoogleManager.Instance.EstabaConectado)
            {
                string[] Mensaje = { " abandono la partida", " leave the game", " sortie du jeu", " das Spiel verlassen", " lasciando il gioco" };
                Estado.text = DataManager.GameLogic.GoogleManager.Instance.NombreRival + Mensaje[(int)Inventario.Instance.Idioma];
            }
            else
            {
                string[] Mensaje = { "Fallo de la conexión por favor, inténtelo de nuevo", "Failure of the connection please try again", "Échec de la connexion please try again", "Ausfall der Verbindung bitte versuchen Sie es erneut", "Errore di connessione riprovare" };
                Estado.text = Mensaje[(int)Inventario.Instance.Idioma];
            }
        }
        else if (SistemaMultijugador.GameLogic.Multijugador.Instance == null && MenuPrincipal.activeSelf)
        {
            string[] Mensaje = { "Selecciona el tipo de partida", "Select the game type", "Sélectionnez le type de jeu", "Wählen Sie die Art des Spiele", "Selezionare il tipo di gioco" };
            Estado.text = Mensaje[(int)Inventario.Instance.Idioma];
        }
    }
    void Update()
    {
        // Teardown and panel checks run before the record is read, so a destroyed lobby stops
        // here.
        Reiniciarr();
        RefrescarRoom();
        AbrirRoomUI();

        // Avatar and name are copied every frame but only reach the rival with the next
        // StringArrayJoin.
        Datos[8] = DataManager.GameLogic.GoogleManager.Instance.Progress.Foto.ToString();
        Datos[9] = DataManager.GameLogic.GoogleManager.Instance.Progress.Nombre;

        if (RoomUI.activeSelf)
        {
            NombreRival.text = DataManager.GameLogic.GoogleManager.Instance.NombreRival;
            // -1 means no avatar chosen; any other value indexes IJ.Avatars.
            if (DataManager.GameLogic.GoogleManager.Instance.Progress.Foto > -1)
            {
                Avatar.sprite = IJ.Avatars[GoogleManager.Instance.Progress.Foto];
            }
            else
            {
                Avatar.sprite = IJ.AvatarVacio;
            }
            if (DataManager.GameLogic.GoogleManager.Instance.AvatarRival > -1)
            {
                AvatarRival.sprite = IJ.Avatars[GoogleManager.Instance.AvatarRival];
            }
            else
            {
                AvatarRival.sprite = IJ.AvatarVacio;
            }
        }

        // Any scene other than index 0 is a level, so the lobby panels are hidden there.
        if (SceneManager.GetActiveScene().buildIndex != 0)
        {
            if (RoomUI.activeSelf) { RoomUI.SetActive(false); }
            if (MenuPrincipal.activeSelf) { MenuPrincipal.SetActive(false); }
        }


        // While the create-game panel is open this side acts as host; the role goes out at the
        // next join.
        if (CrearPartidaUI.activeSelf) { Datos[0] = "Servidor"; }

        if (GoogleManager.Instance.DatosMultyJugadorRival != null)
        {
            if (RoomUI.activeSelf && GoogleManager.Instance.NombreRival != null)
            {
                NombreRival.text = GoogleManager.Instance.NombreRival;
                if (DataManager.GameLogic.GoogleManager.Instance.AvatarRival > -1)
                {
                    AvatarRival.sprite = IJ.Avatars[GoogleManager.Instance.AvatarRival];
                }
                else
                {
                    AvatarRival.sprite = IJ.AvatarVacio;
                }
            }
            if (RoomUI.activeSelf)
            {
                Nombre.text = DataManager.GameLogic.GoogleManager.Instance.Progress.Nombre;
            }
            // Takes priority over the role branches below: if the rival is already in a level,
            // this side follows at once with no countdown, and the return skips the rest of the
            // frame.
            if (StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Jugando")
            {
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    // The rival's data now comes from the level: [1] is the room it plays.
                        Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                    RoomAsignada = true;
                    GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                    GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
                    SceneManager.LoadScene(Tipodejuego.ScenaPvp);
                    return;
                }
            }


            // A joiner meeting a host adopts the host's room from rival slot 1, stores it in its
            // own slot 1 and starts the countdown; RoomAsignada stops this from running again.
            if (Datos[0] == "Cliente" && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Servidor" && !RoomAsignada)
            {
                Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                Datos[1] = Tipodejuego.RoomString();
                GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                RoomAsignada = true;
                ContarIniciar = true;
            }
            else if (Datos[0] == "Servidor" && RoomAsignada && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Cliente")
            {
                // A host whose client has answered keeps its own room, since the client adopts it,
                // so only the countdown starts.
                ContarIniciar = true;
            }
            else if (Datos[0] == "Cliente" && !RoomAsignada && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Cliente" && Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]) > 0 && Convert.ToInt32(Datos[2]) > Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]))
            {
                // Two joiners where this side drew the larger number (a rival number above 0 means
                // it has been received): this room stands. Example: own 700000 against the rival's
                // 300000 keeps this room.
                RoomAsignada = true;
                ContarIniciar = true;
            }
            else if (Datos[0] == "Cliente" && !RoomAsignada && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Cliente" && Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]) > 0)
            {

                // Reached when the own number is not larger. With own 300000 and rival 700000 the
                // rival's room is taken, so both sides end on the room of whoever drew more.
                if (Convert.ToInt32(Datos[2]) < Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]))
                {
                    Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                }
                RoomAsignada = true;
                GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
                GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                ContarIniciar = true;
            }
            else if (Datos[0] == "Servidor" && RoomAsignada && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Servidor" && Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]) > 0)
            {
                // Both opened as host: each steps down to joiner, and the same larger-number rule
                // picks one room.
                Datos[0] = "Cliente";
                if (Convert.ToInt32(Datos[2]) < Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]))
                {
                    Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                }
                RoomAsignada = true;
                GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
                GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                ContarIniciar = true;
            }

            // When both sides are ready, the level loads without waiting for the countdown.
            // JuegoComenzado stops a second load on later frames; in the level it no longer applies.
            if (Datos[3] == "Listo" && SceneManager.GetActiveScene().buildIndex == 0)
            {
                if (StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[3] == "Listo" || StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Jugando")
                {
                    if (!JuegoComenzado)
                    {
                        // Same tie-break again, since this path can be reached before any role
                        // branch has settled the room.
                        if (Convert.ToInt32(Datos[2]) < Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]))
                        {
                            Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                        }
                        RoomAsignada = true;
                        GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                        GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
                        SceneManager.LoadScene(Tipodejuego.ScenaPvp);
                        RoomUI.SetActive(false);
                        JuegoComenzado = true;
                    }
                }
            }
        }
        // Sends every frame while connected in the lobby, on top of the once-a-second sends from
        // EnviarDatos.
        if (GoogleManager.Instance.Conectado && SistemaMultijugador.GameLogic.Multijugador.Instance != null)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                SistemaMultijugador.GameLogic.Multijugador.Instance.SendData(GoogleManager.Instance.DatosMultyJugador);
            }
        }

        // Manual host setup: slider and toggle values are read into the room and republished every
        // frame, so the rival sees edits as they happen. Slider values are cast to int, which
        // drops any fraction.
        if (!RoomAutomatica && Datos[0] == "Servidor")
        {
            Tipodejuego.Colores = (int)ColoresSlider.value;
            CantidadColores.text = Tipodejuego.Colores.ToString();
            Tipodejuego.PuntosParaGanar = (int)Cantidaddepuntos.value;
            CantidadPuntosText.text = Tipodejuego.PuntosParaGanar.ToString();
            if (CompetenciaDeCaramelos.isOn)
            {
                Tipodejuego.ConseguirCaramelos = true;
                CantidadCaremelosObj.SetActive(true);
                Tipodejuego.CantidadPorCaramelos = (int)CantidadPorCaramelos.value;
                CantidadCaramelosText.text = Tipodejuego.CantidadPorCaramelos.ToString();
            }
            else
            {
                Tipodejuego.ConseguirCaramelos = false;
                CantidadCaremelosObj.SetActive(false);
            }
            if (RecolectarIngredientes.isOn)
            {
                Tipodejuego.RecolectarIngredientes = true;
                CantidadIngredientesObj.SetActive(true);
                Tipodejuego.CantidadPorRecolectar = (int)CantidadIngredientes.value;
                CantidadIngredientesText.text = Tipodejuego.CantidadPorRecolectar.ToString();
            }
            else
            {
                Tipodejuego.RecolectarIngredientes = false;
                CantidadIngredientesObj.SetActive(false);
            }
            Datos[1] = Tipodejuego.RoomString();
            GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
        }
    }
    /// <summary>
    /// With a session, this clears the connection flags, ends the session and destroys the parent
    /// object holding this lobby. Without one, only the menu closes.
    /// </summary>
    public void Cerrar()
    {
        if (SistemaMultijugador.GameLogic.Multijugador.Instance != null)
        {
            GoogleManager.Instance.EstabaConectado = false;
            GoogleManager.Instance.Conectado = false;
            GoogleManager.Instance.Progress.Cargo = true;
            SistemaMultijugador.GameLogic.Multijugador.Instance.Terminado();
            Destroy(transform.parent.gameObject);
        }
        else
        {
            MenuPrincipal.SetActive(false);
        }
    }
    /// <summary>
    /// When the session disappears while the room panel is up, records through a DNS lookup whether
    /// the device is still online, then destroys the lobby. That flag lets Reinicio tell a rival
    /// who left from a lost connection.
    /// </summary>
    void Reiniciarr()
    {
        if (SistemaMultijugador.GameLogic.Multijugador.Instance == null)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0 && RoomUI.activeSelf)
            {
                GoogleManager.Instance.EstabaConectado = Conectado();
                Destroy(transform.parent.gameObject);
            }
        }
    }
    /// <summary>
    /// Once-a-second loop. While a session exists and the room is settled, it shows the countdown
    /// and checks connectivity on each tick. Without a session it hides the counter and tears down
    /// an open room.
    /// </summary>
    IEnumerator CuentaRegresivaIniciar()
    {
        while (true)
        {
            if (ContarIniciar && SistemaMultijugador.GameLogic.Multijugador.Instance != null)
            {
                if (SceneManager.GetActiveScene().buildIndex == 0 && RoomAsignada)
                {
                    if (!CuentaIniciar.transform.parent.gameObject.activeSelf)
                    {
                        CuentaIniciar.transform.parent.gameObject.SetActive(true);
                    }
                    // The first tick shows 5 and the sixth reaches 0 and loads the level, five
                    // seconds after the first tick.
                    ContadorIniciar -=1;
                    CuentaIniciar.text = ContadorIniciar.ToString();
                    // Destroy takes effect at the end of the frame, so the rest of this tick still
                    // runs after a failed check.
                    if (!Conectado())
                    {
                        SistemaMultijugador.GameLogic.Multijugador.Instance.Terminado();
                        Destroy(transform.parent.gameObject);
                    }
                    if (ContadorIniciar == 0)
                    {
                        // Same tie-break as in Update, so both players end on one room. Without the
                        // rival's data yet this room stays, and the rival follows it from the level.
                        if (GoogleManager.Instance.DatosMultyJugadorRival != null && Convert.ToInt32(Datos[2]) < Convert.ToInt32(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[2]))
                        {
                            Tipodejuego = new Room(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[1]);
                        }
                        RoomAsignada = true;
                        GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
                        GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
                        SceneManager.LoadScene(Tipodejuego.ScenaPvp);
                        // Stops further ticks; the counter stays at 0 until ResetScrip restores 6.
                        ContarIniciar = false;
                    }
                }
            }
            else if (SistemaMultijugador.GameLogic.Multijugador.Instance == null)
            {
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    if (CuentaIniciar.transform.parent.gameObject.activeSelf)
                    {
                        CuentaIniciar.transform.parent.gameObject.SetActive(false);
                    }
                    if (RoomUI.activeSelf)
                    {
                        Destroy(transform.parent.gameObject);
                    }
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// Disconnect watchdog. Each second in the lobby it compares the rival's record with the last
    /// one seen, and any change restarts the count. Ten ticks with no change end the session, pick
    /// a message by whether this device still resolves a host name, and reset all lobby state
    /// through ResetScrip.
    /// </summary>
    IEnumerator ActivarContarDesconectado()
    {
        while (true)
        {
            if (ContarDesconectado && SistemaMultijugador.GameLogic.Multijugador.Instance != null)
            {
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    // != on strings compares content, so a record resent unchanged counts as
                    // silence.
                    if (DatosAnteriores != GoogleManager.Instance.DatosMultyJugadorRival)
                    {
                        DatosAnteriores = GoogleManager.Instance.DatosMultyJugadorRival;
                        ContadorDesconectado = 0;
                    }
                    ContadorDesconectado += 1;
                    if (ContadorDesconectado >= 10)
                    {
                        ContarDesconectado = false;
                        ContarIniciar = false;
                        ContadorIniciar = 6;
                        ContadorDesconectado = 0;
                        if (Conectado())
                        {
                            string[] Mensaje = { " abandono la partida", " leave the game", " sortie du jeu", " das Spiel verlassen", " lasciando il gioco" };
                            Estado.text = DataManager.GameLogic.GoogleManager.Instance.NombreRival + Mensaje[(int)Inventario.Instance.Idioma];
                        }
                        else
                        {
                            string[] Mensaje = { "Fallo de la conexión por favor, inténtelo de nuevo", "Failure of the connection please try again", "Échec de la connexion please try again", "Ausfall der Verbindung bitte versuchen Sie es erneut", "Errore di connessione riprovare" };
                            Estado.text = Mensaje[(int)Inventario.Instance.Idioma];
                        }
                        SistemaMultijugador.GameLogic.Multijugador.Instance.Terminado();
                        ResetScrip();
                    }
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// Waits first, then sends the current record once a second while in the lobby with at least
    /// two racers and either a lobby panel open or the countdown running.
    /// </summary>
    IEnumerator EnviarDatos()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            if (SistemaMultijugador.GameLogic.Multijugador.Instance != null)
            {
                if (SceneManager.GetActiveScene().buildIndex == 0 && SistemaMultijugador.GameLogic.Multijugador.Instance.GetRacers().Count > 1)
                {
                    if (MenuPrincipal.activeSelf || RoomUI.activeSelf || ContarIniciar)
                    {
                        SistemaMultijugador.GameLogic.Multijugador.Instance.SendData(GoogleManager.Instance.DatosMultyJugador);
                    }
                }
            }
        }
    }
    public bool Conectado()
    {
        try
        {
            IPHostEntry Entrada = Dns.GetHostEntry("www.google.com");
            Debug.Log(Entrada.ToString());
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Ping-based check: only an IPStatus.Success reply counts as online, and other replies and
    /// exceptions give false.
    /// </summary>
    public bool IsConnectedToInternet()
    {

        try
        {
            using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
            {
                string host = "www.google.com";
                PingReply Respuesta = ping.Send(host);
                if (Respuesta.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        catch
        {
            System.Diagnostics.Debugger.Break();
        }
        return false;
    }
    void AbrirRoomUI()
    {
        // Exactly two racers in the lobby start the countdown and the disconnect watchdog; this
        // repeats each frame while the room panel is closed.
        if (SistemaMultijugador.GameLogic.Multijugador.Instance != null && !RoomUI.activeSelf && SistemaMultijugador.GameLogic.Multijugador.Instance.GetRacers().Count == 2)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                ActualizarAvatar();
                ContarIniciar = true;
                ContarDesconectado = true;
            }
        }
        // The panel opens only while the counter is between 1 and 5, so it appears after the first
        // tick; 6 is the idle value and 0 means the level is loading.
        if (!RoomUI.activeSelf && ContadorIniciar > 0 && ContadorIniciar < 6 && SistemaMultijugador.GameLogic.Multijugador.Instance != null && SistemaMultijugador.GameLogic.Multijugador.Instance.GetRacers().Count == 2)
        {
            RoomUI.SetActive(true);
        }
    }
    /// <summary>
    /// Returns shared and local state to a fresh lobby. It clears both records, the room and the
    /// rival avatar in GoogleManager, restores the counters to 6 and 0 and the flags to false, then
    /// draws a new tie-break number and a new random room.
    /// </summary>
    public void ResetScrip()
    {
        GoogleManager.Instance.DatosMultyJugadorRival = null;
        GoogleManager.Instance.DatosMultyJugador = null;
        GoogleManager.Instance.RoomMultyJugador = null;
        GoogleManager.Instance.AvatarRival = -1;

        RoomAutomatica = false;
        RoomAsignada = false;
        JuegoComenzado = false;
        ContarIniciar = false;
        ContarDesconectado = false;
        ContadorDesconectado = 0;
        ContadorIniciar = 6;
        GoogleManager.Instance.Conectado = false;
        ResetRoom();
        CrearRoomAutomatica();
    }
    /// <summary>
    /// Joins with '#', and null slots add nothing. A fresh record with only slot 0 "Cliente" and
    /// slot 2 "42" set joins to "Cliente##42" followed by eight more '#', giving eleven fields in
    /// all.
    /// </summary>
    public string StringArrayJoin(string[] valores)
    {
        string Unido = valores[0];
        for (int I = 1; I < valores.Length; I++)
        {
            Unido = Unido + "#" + valores[I];
        }
        return Unido;
    }
    /// <summary>
    /// Reverses StringArrayJoin: empty fields come back as empty strings, so the eleven-field
    /// example splits back into eleven entries. Callers check the rival's record for null first,
    /// since calling Split on null throws.
    /// </summary>
    public string[] StringArraySplit(string datos)
    {
        return datos.Split(new char[] { '#' });
    }
    void ActualizarAvatar()
    {
    }
    /// <summary>
    /// Marks this side ready in slot 3 and republishes; Update loads the level once the rival is
    /// also ready or already playing.
    /// </summary>
    public void Listo()
    {
        Datos[3] = "Listo";
        GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
    }
    /// <summary>
    /// The host's room starts from new Room() with the rolled level and prize, and Update fills in
    /// the rules from the UI.
    /// </summary>
    public void CrearPartida()
    {
        if (GoogleManager.Instance.Authenticated)
        {
            RoomAsignada = true;
            // The initializer reads the old Tipodejuego before the assignment, so its level and
            // prize carry over while every other rule takes Room's defaults.
            Tipodejuego = new Room { ScenaPvp = Tipodejuego.ScenaPvp, Premio = Tipodejuego.Premio };
            CrearPartidaUI.SetActive(false);
            // The host role together with RoomAsignada lets the host branch in Update start the
            // countdown once a client answers.
            Datos[0] = "Servidor";
            Datos[1] = Tipodejuego.RoomString();
            GoogleManager.Instance.RoomMultyJugador = Tipodejuego.RoomString();
            GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
            if (Invitar.isOn)
            {
                SistemaMultijugador.GameLogic.Multijugador.CreateWithInvitationScreen();
            }
            else
            {
                SistemaMultijugador.GameLogic.Multijugador.CreateQuickGame();
            }
        }
        else
        {
            GameObject.Find("Inventario").GetComponent<Conversaciones>().IniciarAvisos(6);
        }
    }
    public void Unirse()
    {
        if (GoogleManager.Instance.Authenticated)
        {
            Datos[0] = "Cliente";
            // Keeps the room rolled at Start if it already has a goal; a new one is rolled only
            // when neither goal is set.
            CrearRoomAutomatica();
            GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
            SistemaMultijugador.GameLogic.Multijugador.CreateQuickGame();

            string[] Mensaje = { "Esperando oponente...", "Waiting for opponent...", "Attente de l’adversaire...", "Warten auf Gegner...", "In attesa di avversario..." };
            Estado.text = Mensaje[(int)Inventario.Instance.Idioma];
        }
        else
        {
            GameObject.Find("Inventario").GetComponent<Conversaciones>().IniciarAvisos(6);
        }
    }
    public void InvitarAmigo()
    {
        if (GoogleManager.Instance.Authenticated)
        {
            Datos[0] = "Cliente";
            Datos[8] = GoogleManager.Instance.Progress.Foto.ToString();
            CrearRoomAutomatica();
            GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
            SistemaMultijugador.GameLogic.Multijugador.CreateWithInvitationScreen();
        }
    }

    /// <summary>
    /// Rolls random rules until the room has at least one goal; an attempt misses both coin flips
    /// one time in four. Integer Range excludes its maximum, so colours are 4 to 7, points 5000 to
    /// 20000, candies 10 to 20, ingredients 3 to 6, and the level is any build index from 20 up. If
    /// the current room already has a goal, the loop does not run.
    /// </summary>
    void CrearRoomAutomatica()
    {
        while (!Tipodejuego.ConseguirCaramelos && !Tipodejuego.RecolectarIngredientes)
        {
            Tipodejuego = new Room();
            Tipodejuego.Colores = UnityEngine.Random.Range(4, 8);
            Tipodejuego.PuntosParaGanar = UnityEngine.Random.Range(5000, 20001);
            if (UnityEngine.Random.Range(0, 2) == 1) { Tipodejuego.Cremas = true; }
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                Tipodejuego.ConseguirCaramelos = true;
                Tipodejuego.CantidadPorCaramelos = UnityEngine.Random.Range(10, 21);
            }
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                Tipodejuego.RecolectarIngredientes = true;
                Tipodejuego.CantidadPorRecolectar = UnityEngine.Random.Range(3, 7);
            }
            Tipodejuego.ScenaPvp = UnityEngine.Random.Range(20, SceneManager.sceneCountInBuildSettings);
            Tipodejuego.Premio = 5;
            // Each attempt is published, so the rival sees the last one rolled.
            Datos[1] = Tipodejuego.RoomString();
            GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
        }
    }
    /// <summary>
    /// Creates the eleven-slot record and a fresh room and draws the tie-break number from 1 to
    /// 1000000. Update treats a rival number above 0 as received, and any drawn number meets that.
    /// </summary>
    void ResetRoom()
    {
        Datos = new string[11];
        Tipodejuego = new Room();
        Datos[0] = "Cliente";
        Datos[2] = UnityEngine.Random.Range(1, 1000001).ToString();
        GoogleManager.Instance.DatosMultyJugador = StringArrayJoin(Datos);
    }
    /// <summary>
    /// Shows the current room's rules in the room panel while it is active; each optional rule's
    /// row appears only when that rule is on.
    /// </summary>
    void RefrescarRoom()
    {
        if (Puntos.transform.parent.parent.gameObject.activeSelf)
        {
            TiposDeCaramelos.text = Tipodejuego.Colores.ToString();
            Puntos.text = Tipodejuego.PuntosParaGanar.ToString();
            if (Tipodejuego.Cremas)
            {
                RomperBloques.gameObject.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                RomperBloques.transform.parent.gameObject.SetActive(false);
            }
            if (Tipodejuego.ConseguirCaramelos)
            {
                CantidadPorCaramelosRoom.gameObject.transform.parent.gameObject.SetActive(true);
                CantidadPorCaramelosRoom.text = Tipodejuego.CantidadPorCaramelos.ToString();
            }
            else
            {
                CantidadPorCaramelosRoom.gameObject.transform.parent.gameObject.SetActive(false);
            }
            if (Tipodejuego.RecolectarIngredientes)
            {
                CantidadIngredientesRoom.gameObject.transform.parent.gameObject.SetActive(true);
                CantidadIngredientesRoom.text = Tipodejuego.CantidadPorRecolectar.ToString();
            }
            else
            {
                CantidadIngredientesRoom.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
