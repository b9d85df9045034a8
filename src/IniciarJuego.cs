/*
 * Prepares a level scene before play by filling the scene's WinningConditions (WC), either for a
 * player-versus-player match or from the settings on the persistent Inventario object. For a
 * match, the room string held by GoogleManager decides the piece mode and a random music track.
 * Otherwise level rules are copied over and the rules panel gets one text object per '#'-separated
 * rule. The game type then picks what happens next: show the rules, start at once, or run an
 * introduction conversation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DataManager.GameLogic;

public class IniciarJuego : MonoBehaviour {

    public WinningConditions WC;
    private Conversaciones CJ;
    public GameObject NivelJuego;
    public GameObject UIJugando;
    public GameObject Reglas;
    public GameObject BotonIniciar;
    public GameObject ReglasTextPrefab;
    public GameObject BGTexto;
    private WinningConditions Home;
    public GameObject Fondo;

    public static IniciarJuego Instance;
    public GameObject MenuCompartir;

    private void Awake()
    {
        Instance = this;
        // Replaces any inspector value with the fifteenth child of the first child, so it depends
        // on the order of the hierarchy.
        MenuCompartir = this.transform.GetChild(0).transform.GetChild(14).gameObject;
    }

    // Use this for initialization
    void Start () {


        // A non-empty room string marks a match and overrides whatever game type WC had.
        if (DataManager.GameLogic.GoogleManager.Instance.RoomMultyJugador != null && DataManager.GameLogic.GoogleManager.Instance.RoomMultyJugador != string.Empty)
        {
            WC.Juego = TipoJuego.Pvp;
            Room Sala = new Room(DataManager.GameLogic.GoogleManager.Instance.RoomMultyJugador);
            if (Sala.RecolectarIngredientes)
            {
                WC.GetComponent<GameManager>().newPieceMode = NewPieceMethod.FallByGravity;
            }

            int indiceMusica = Random.Range(0, Inventario.Instance.MusicaPvp.Length);
            if (Inventario.Instance.MusicaPvp[indiceMusica] != null)
            {
                WC.GetComponent<AudioPlayer>().bgm[0] = Inventario.Instance.MusicaPvp[indiceMusica];
            }
            else
            {
                // Falls back to the previous index, wrapping around; with 3 tracks and index 0
                // this gives (0 + 3 - 1) % 3 = 2. Only one fallback is tried.
                WC.GetComponent<AudioPlayer>().bgm[0] = Inventario.Instance.MusicaPvp[(indiceMusica + Inventario.Instance.MusicaPvp.Length - 1) % Inventario.Instance.MusicaPvp.Length];
            }
        }
        else if(WC.Juego != TipoJuego.Pvp)
        {

            Home = Inventario.Instance.gameObject.GetComponent<WinningConditions>();

            WC.Juego = Home.Juego;
            WC.NumeroIntroduccionInicio = Home.NumeroIntroduccionInicio;
            WC.Evento = Home.Evento;
            WC.SegundosPorEspecial = Home.SegundosPorEspecial;
            WC.ConbertirRestantes = Home.ConbertirRestantes;
            WC.MovimientosPorEspecial = Home.MovimientosPorEspecial;
            WC.ActivarEspecialesAlTerminar = Home.ActivarEspecialesAlTerminar;
            WC.TiempoLimite = Home.TiempoLimite;
            WC.TiempoInicial = Home.TiempoInicial;
            WC.LimiteMovimientos = Home.LimiteMovimientos;
            WC.CaramelosCongelantes = Home.CaramelosCongelantes;
            WC.ProbabilidadCongelar = Home.ProbabilidadCongelar;
            WC.TiempoCongelante = Home.TiempoCongelante;
            WC.TiempoDescongelar = Home.TiempoDescongelar;
            WC.MovimientosPermitidos = Home.MovimientosPermitidos;
            WC.RequerirPuntuacion = Home.RequerirPuntuacion;
            WC.PrimeraEstrella = Home.PrimeraEstrella;
            WC.SegundaEstrella = Home.SegundaEstrella;
            WC.TerceraEstrella = Home.TerceraEstrella;
            WC.Cremas = Home.Cremas;
            WC.ConseguirCaramelos = Home.ConseguirCaramelos;

            // A fresh array of the same length is zero-filled, so entries not copied below end up
            // 0.
            WC.Cantidad = new int[WC.Cantidad.Length];

            // Copies min(NumOfActiveType, Home.Cantidad.Length) entries; for example, 4 active
            // types and 6 stored amounts copy 4, while 7 and 6 copy 6. WC.Cantidad must be at
            // least that long.
            if (WC.gameObject.GetComponent<GameManager>().NumOfActiveType <= Home.Cantidad.Length)
            {
                for (int i = 0; i < (WC.gameObject.GetComponent<GameManager>().NumOfActiveType); i++)
                {
                    WC.Cantidad[i] = Home.Cantidad[i];
                }
            }
            else
            {
                for (int i = 0; i < (Home.Cantidad.Length); i++)
                {
                    WC.Cantidad[i] = Home.Cantidad[i];
                }
            }

            WC.RecolectarIngredientes = Home.RecolectarIngredientes;
            WC.NumeroDeIngredientes = Home.NumeroDeIngredientes;
            WC.MaximoEnPantalla = Home.MaximoEnPantalla;
            WC.chanceToSpawn = Home.chanceToSpawn;
        }

        if (GameObject.Find("Inventario") != null)
        {
            // CJ stays null when no Inventario object exists, yet the Tutorial case below calls
            // CJ.Iniciar.
            CJ = GameObject.Find("Inventario").GetComponent<Conversaciones>();
        }

        if (WC.Juego != TipoJuego.Pvp)
        {
            AsignarReglas();
        }
        switch(WC.Juego)
        {
            case TipoJuego.Normal:
                Reglas.SetActive(true);
                break;
            case TipoJuego.Pvp:
                IniciarPartida();
                break;
            case TipoJuego.Tutorial:
                // The intro runs only while the level at the current build index has fewer than
                // one star; otherwise the level is treated as Normal.
                if (DataManager.GameLogic.GoogleManager.Instance.Progress.GetLevelProgress(SceneManager.GetActiveScene().buildIndex).Stars < 1)
                {
                    CJ.Iniciar(WC.NumeroIntroduccionInicio);
                }
                else
                {
                    Reglas.SetActive(true);
                    WC.Juego = TipoJuego.Normal;
                }
                break;
        }

   


    }

    /// <summary>
    /// Pvp reaches this directly from Start; other modes leave the rules panel up until this is
    /// called.
    /// </summary>
    public void IniciarPartida()
    {
        if (BotonIniciar.activeSelf)
            BotonIniciar.SetActive(false);

        if (Reglas.activeSelf)
            Reglas.SetActive(false);

        UIJugando.SetActive(true);
        NivelJuego.SetActive(true);
    }

    private void Update()
    {
        
        // Checked every frame, so Fondo is shown exactly when NivelJuego is hidden.
        if (Fondo.activeSelf == NivelJuego.activeSelf)
        {
            Fondo.SetActive(!NivelJuego.activeSelf);
        }
    }

    /// <summary>
    /// Empty pieces between consecutive '#' are kept as empty strings.
    /// </summary>
    public string[] StringArraySplit(string datos)
    {
        return datos.Split('#');
    }

    private void AsignarReglas()
    {

        if (DataManager.GameLogic.GoogleManager.Instance.Reglas != null)
        {
            // The rule count comes from WC's StringArraySplit, and each text comes from this
            // class's split at the same index.
            for (int i = 0; i < WC.StringArraySplit(DataManager.GameLogic.GoogleManager.Instance.Reglas).Length; i++)
            {
                GameObject Regla = Instantiate(ReglasTextPrefab);
                Regla.transform.SetParent(BGTexto.transform);
                // Resets local scale after reparenting, because SetParent keeps the world
                // transform by default.
                Regla.transform.localScale = new Vector3(1, 1, 1);
                Regla.GetComponent<Text>().text = StringArraySplit(DataManager.GameLogic.GoogleManager.Instance.Reglas)[i];
            }
        }
        
    }

}
