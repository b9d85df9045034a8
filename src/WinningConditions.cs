/*
 * Runs one match-3 level from start to finish: it tracks the enabled goals (score thresholds,
 * cream panels, candy counts, ingredients, time and move limits), detects when they are met or a
 * limit runs out, and then records progress, rewards and the result window. Start sets up goals
 * and UI and then startThisGame starts the board and the coroutines for timer, status, energy,
 * gravity and smoke, while Update refreshes UI, completion checks, crafting and data every frame.
 * Crafted items flow through PrepararObjeto, CrearObjeto and UsarObjeto, and items aimed at the
 * rival are written into mDatos instead of applied. In Pvp the 13 '#'-joined mDatos fields are
 * sent to the rival, and the rival's string, read through CampoRival, drives its panels, incoming
 * item effects and the disconnect checks. A normal ending goes through the gameOver coroutine,
 * which settles the board before validateWinLose decides the result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SistemaMultijugador.GameLogic;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using System.Net;
using System;
using DataManager.GameLogic;
using GooglePlayGames;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class WinningConditions : MonoBehaviour
{
    public int NumeroIntroduccionInicio = -1;
    public TipoJuego Juego;
    /// <summary>
    /// Index handed to AdminEventos.AutoIniciarEvento after a win; a negative value starts no
    /// event.
    /// </summary>
    public int Evento = -1;
    #region Datos Pvp
    /// <summary>
    /// One-shot guard for ending the match: cleared when EstadoJuego or a rival win starts gameOver
    /// and by the disconnect paths, which also ends the RevisarConeccion and TiempoSinConeccion
    /// loops.
    /// </summary>
    private bool TerminarJuego = true;
    /// <summary>
    /// Seconds since the rival's data string last changed; TiempoSinConeccion counts it up,
    /// ActualizarDatosPvp resets it, and it is also sent in field 7.
    /// </summary>
    private int TiempoConeccion;
    public Text Nombre;
    /// <summary>
    /// Last joined mDatos string sent by ActualizarDatos, so unchanged data isn't resent every
    /// frame.
    /// </summary>
    private  string DatosAnteriores;
    /// <summary>
    /// Last rival string seen; a different string counts as fresh rival data and resets
    /// TiempoConeccion.
    /// </summary>
    private string DatosAnterioresOponente;
    /// <summary>
    /// Rival's field 10 token for the last rival item applied; an item is applied only when this
    /// token changes, so the same packet arriving again doesn't reapply it.
    /// </summary>
    private string IdentificadorObj = "-1";
    /// <summary>
    /// Item id and show flag handed from ActualizarDatosPvp to CambiarUIObjetoOponente, which shows
    /// the rival-item window.
    /// </summary>
    private int ObjetoOponente = -1;
	bool MostrarVentanaObjetoOponente;
    public float TiempoCambiarUIOponente = 3;
    /// <summary>
    /// Seconds between passes of updateStatus and routineCheck; WaitForSeconds uses scaled time, so
    /// both pause while Time.timeScale is 0.
    /// </summary>
    public float TiempoActualizacion = 1;
    /// <summary>
    /// Pvp room settings, rebuilt in Awake from GoogleManager.Instance.RoomMultyJugador; Start
    /// copies its goals into this component's fields.
    /// </summary>
    Room PVPRom;
    /// <summary>
    /// Drop speed after the inventory bonus (see ActualizarEstatus); GravedadActual is the value in
    /// effect, moved away from it by gravity items and pushed into gm.gravityDropSpeed by
    /// updateStatus.
    /// </summary>
    public float GravedadOriginal;
    public float GravedadActual;
    //---------------------------Ventanas
    public GameObject VentanaDesconectado;
    public GameObject VentanaOponenteDesconectado;
    public GameObject PanelBG;
	public Image AvatarRival;
    public Text PuntosRival;
    public Text MovimientosRival;
    public Text CremaRival;
	public GameObject VentanaObjetoOponente;
	//----Uso De Objeto-------------
    public Animator PantallaCongelar;
    //---------------------------Datos Opontente
    public GameObject DatosOponente;
    public GameObject CaramelosRivalUI;
    public GameObject IngredientesRivalUI;
    /// <summary>
    /// Rival candy bars, indexed by candy type like UICaramelos; built by setUpTypes.
    /// </summary>
    BarManager[] CaramelosRival;
    public BarManager[] IngredientesRival;
    public Text Vidas;
    /// <summary>
    /// Outgoing Pvp state of 13 fields joined with '#': 0 status, 1 score or room data, 2 creams
    /// left, 3 candy counts, 4 ingredient bars, 5 item for the rival, 6 moves, 7 seconds without
    /// rival data, 8 photo, 9 name, 10 random item token, 11 smoke active, 12 frozen. The rival's
    /// string has the same layout and is read through CampoRival.
    /// </summary>
    public string[] mDatos;
    #endregion
    //----------------------------Ventanas
    public GameObject MenuPausa;
    public GameObject VentanaVictoria;
    public GameObject VentanaDerrota;
    public GameObject UIObjetos;
    public GameObject UIObjetosTutorial;
    public Animator PanelCongelado;
    public Animator Maquina;
    public Slots MaquinaSlot;
    public Sprite EngraneBasico;
    /// <summary>
    /// Crafting energy; starts at 0, refilled each second by RecuperarEnergia up to
    /// IJ.Estatus.Energia and spent by PrepararObjeto.
    /// </summary>
    private int mEnergiaActual;
    [HideInInspector]
    public EstadoCompartir Compartido = EstadoCompartir.Nada;
    //------------------------ --- Barra Energia
    public BarManager BarraEnergia;
    public BarManager BarraEnergiaTutorial;
    public Text CantidadEnergia;
    public Text CantidadEnergiaTutorial;
	//------------------------ --- Mundial
	public GameObject Mundial;
    //----------------------------Fabricacion
    [HideInInspector]
    private Contador Fabricando;
    public BarManager Fabricacion;
    public Image[] Engranes;
    //----------------------------Congelado
    private Contador Congelado;
    //----------------------------Modificador Gravedad
    private GamePiece popPiece;
    /// <summary>
    /// Each effect's state lives in a Contador; the code reads Conteo as still running and ID as
    /// the item id, and assigning a new Contador is how an effect is reset or ended.
    /// </summary>
    private Contador ModificadorGravedad;
    /// <summary>
    /// Direction for gravity items: false for the player's own items 32 to 35, true for those sent
    /// by the rival 36 to 39; ActualizarGravedad subtracts or adds accordingly.
    /// </summary>
    private bool DisminuirGravedad = false;
    //----------------------------Comtrolador Bomba De Humo
    private Contador ComtroladorBombaHumo;
    public GameObject Ventilador;
    public GameObject BombaHumo;
    public GameObject BombaHumoRival;
    public GameObject PanelCongeladoRival;
    //Tiempo Limite
    [Space(20)]
    public bool TiempoLimite;
    public BarManager BarraTiempo;
    public TextMesh timeText;
    [HideInInspector]
    public float timeKeeper;
    /// <summary>
    /// Time budget; stays 120 unless ActualizarEstatus sets it to TiempoInicial plus the
    /// inventory's time bonus.
    /// </summary>
    private float TiempoMaximo = 120;
    public float TiempoInicial = 120;
    //Limite De Movimientos
    [Space(20)]
    public bool LimiteMovimientos;
    public Text TextoMovimientos;
    /// <summary>
    /// With a move limit the game ends once gm.moves reaches this value; move items lower gm.moves
    /// rather than raising this value, while convertMoves lowers this value.
    /// </summary>
    public int MovimientosPermitidos = 40;
    //Puntuacion
    [Space(20)]
    public Text Puntos;
    private bool isGameOver;
    [TooltipAttribute("Si se activa, Se debera conseguir una puntuacion minima")]
    public bool RequerirPuntuacion = true;
    /// <summary>
    /// Star thresholds used by validateWinLose: one star at score &gt;= PrimeraEstrella, two above
    /// SegundaEstrella, three above TerceraEstrella.
    /// </summary>
    public int PrimeraEstrella = 10000;
    public int SegundaEstrella = 20000;
    public int TerceraEstrella = 30000;
    #region Remaining Candies Section And Remaining Moves section
    /// <summary>
    /// Pending detonations: ActivarEspeciales pops one existing special about a second apart until
    /// this reaches 0 or no specials remain.
    /// </summary>
    public int CantidadEspeciales;
    [TooltipAttribute("Si se activa, el tiempo y movimientos restantes se convertiran en caramelos especiales")]
    public bool ConbertirRestantes = true;
    /// <summary>
    /// End-of-game conversion rates: each special made from leftovers spends SegundosPorEspecial
    /// seconds or MovimientosPorEspecial moves.
    /// </summary>
    public float SegundosPorEspecial = 5f;
    public int MovimientosPorEspecial = 5;
    public bool ActivarEspecialesAlTerminar = true;
    /// <summary>
    /// Rebuilt by hasRemainingSpecials on every call; popASpecialPiece picks from it.
    /// </summary>
    private List<Board> specialLeftOvers = new List<Board>(); //container for boards that has special candies.
    #endregion
    #region Cremas Section
    [Space(20)]
    public bool Cremas;
    public Text Crema;
    /// <summary>
    /// Starts at 1, so Terminado can't count the cream goal as met before updateStatus first sums
    /// the shaded panels.
    /// </summary>
    private int CremaRestantes = 1;
	public int CremasRestantes
	{
		get
		{
			return CremaRestantes;
		}
	}
    #endregion
    #region Frozen Candies Section
    [Space(20)]
    public bool CaramelosCongelantes;
    public int ProbabilidadCongelar = 5;
    public int TiempoCongelante;
    public int TiempoDescongelar;
    public Sprite SpriteReloj;
    #endregion
    #region Collecting candies section
    [Space(20)]
    [TooltipAttribute("Si se activa, Se debera conseguir todos los caramelos de la lista")]
    public bool ConseguirCaramelos;
    /// <summary>
    /// Target count per candy type, indexed by the type's position in gm.pieceTypes[0].skin; 0
    /// means the type isn't required.
    /// </summary>
    public int[] Cantidad = new int[9];
    public GameObject placeholderPanel;
    public GameObject CollectGamePanel;
    public GameObject CollectPanelCandyPrefab;
    private BarManager[] UICaramelos = new BarManager[9];
    /// <summary>
    /// Recomputed on every updateStatus pass and read by validateWinLose.
    /// </summary>
    bool collectedAll;
    public GameObject PVPUI;
    //-----------------------ventanas
    public GameObject VentanaVictoriaPvp;
    public GameObject VentanaDerrotaPvp;
    /// <summary>
    /// Child counts of the own and rival candy panels, captured in ActualizarDatos and used by
    /// ActualizarUI to size the grids.
    /// </summary>
    private int AutoScala;
    private int AutoScalaRival;
    #endregion
    #region Collecting ingredients section
    [Space(20)]
    [TooltipAttribute("Si se activa, Se debera conseguir todos los ingredientes de la lista")]
    public bool RecolectarIngredientes;
    /// <summary>
    /// Ingredients needed to win, with at most MaximoEnPantalla on the board at once; chanceToSpawn
    /// is a percentage that canSpawnTreasure turns into a 1-in-N roll.
    /// </summary>
    public int NumeroDeIngredientes = 3;
    public int MaximoEnPantalla = 2;
    [Range(1, 100)]
    public int chanceToSpawn = 10;
    public GameObject IngredientePrefab;
    public GameObject IngredientesUI;
    [HideInInspector]
    public int treasuresCollected;
    [HideInInspector]
    public int treasuresSpawned;
    public int IngredientesRestantes;
    [HideInInspector]
    public List<int> IngredientesUsados = new List<int>();
    public BarManager[] Ingredientes = new BarManager[9];
    /// <summary>
    /// Cells where an ingredient counts as collected; treasureList holds the ingredient pieces
    /// currently on the board.
    /// </summary>
    public List<Vector2> treasureGoal = new List<Vector2>();
    public List<GamePiece> treasureList = new List<GamePiece>();
    #endregion
    //---------------------------------------
    public GameObject GameOverMessage;
    private GameManager gm;
    public Inventario IJ;
    private FacebookAdmin FBM;
    /// <summary>
    /// Set when sharing had to log in first; CompartirAutomatico retries the share once
    /// FB.IsLoggedIn is true.
    /// </summary>
    private bool AutoCompartir;
    public int EnergiaActual
    {
        get
        {
            return mEnergiaActual;
        }
    }
    public GameManager GM
    {
        get
        {
            return gm;
        }
    }
    public bool JuegoTerminado
    {
        get
        {
            return isGameOver;
        }
    }
//----------------------------------Data Section---------------------STATUS UPDATES
	IEnumerator updateStatus(){//tool to update remaining candies and show it up. also this is couroutine
		// Runs every TiempoActualizacion seconds until gm.gameState becomes GameOver, which
		// gameOver sets only after the board has settled, so counts keep updating during the end
		// sequence.
		while(gm.gameState != GameState.GameOver){
			// Re-applies the gravity chosen by ActualizarGravedad whenever the manager's value
			// differs, once the inventory is known.
			if(gm.gravityDropSpeed != GravedadActual)
			{
				if(IJ != null)
				{
					gm.gravityDropSpeed = GravedadActual;
				}
			}
			if(TiempoLimite){
				// The bar shows remaining seconds, e.g. 75 of 120 when timeKeeper is 45. The label
				// clamps at 0 because remaining can go negative, e.g. when convertTime spends 5
				// seconds with only 3 left.
				BarraTiempo.ValorActual = TiempoMaximo - timeKeeper;
				BarraTiempo.ValorMaximo = TiempoMaximo;
				if(timeText != null){
					if(TiempoMaximo - timeKeeper >= 0){
						timeText.text = (TiempoMaximo - timeKeeper).ToString();
					}else{
						timeText.text = 0.ToString();
					}
				}
			}
			// With a move limit the label shows moves left, clamped at 0; without one it shows
			// moves made.
			if(LimiteMovimientos){
				if(TextoMovimientos != null){
					if(MovimientosPermitidos - gm.moves >= 0){
						TextoMovimientos.text = (MovimientosPermitidos - gm.moves).ToString ();
					}else{
						TextoMovimientos.text = 0.ToString();
					}
				}
			}else{
				TextoMovimientos.text = gm.moves.ToString();
			}
			if(Cremas){
				// Creams left is the summed durability of every shaded panel, recounted from zero
				// each pass, so a panel with durability 2 counts twice.
				CremaRestantes = 0;
				foreach(Board board in gm.board){
					foreach(PanelInfo pi in board.panel.pi){
						if(pi.pnd is ShadedPanel){
							CremaRestantes += pi.durability;
						}
					}
				}
				Crema.text = CremaRestantes.ToString();
			}
			if(ConseguirCaramelos){
				collectedAll = true;
				// Targets for types beyond the active count are zeroed: with NumOfActiveType 5,
				// indices 5 to 8 become 0 and can't block the win.
				for(int it = 0;it < 9;it++){
					if ((gm.NumOfActiveType-1)<it)
					{
						Cantidad[it] = 0;
					}
				}
				for(int i = 0; i < gm.pieceTypes[0].skin.Length; i++){
					if(Cantidad[i] > 0 && i < gm.NumOfActiveType){
						// The bar fills as candies are matched: target 20 with 15 matched leaves
						// 5, so it shows 20 - 5 = 15; at or past the target it is pinned to full.
						int restantes = Cantidad[i] - gm.matchCount[i];
						if(restantes > 0){
							UICaramelos[i].ValorActual = UICaramelos[i].ValorMaximo - restantes;
						}else if(UICaramelos[i] != null){
							UICaramelos[i].ValorActual = UICaramelos[i].ValorMaximo;
						}
					}
					if(i < gm.NumOfActiveType && gm.matchCount[i] < Cantidad[i]){
						collectedAll = false;
					}
				}
			}
			if(RecolectarIngredientes){
				// An ingredient is collected once its piece rests on a goal cell and isn't
				// falling; the inner break is required because treasureList.Remove changes the
				// list the inner foreach is walking.
				foreach(Vector2 pos in treasureGoal){
					foreach(GamePiece gp in treasureList){
						Vector2 posicionPieza = new Vector2(gp.master.arrayRef[0], gp.master.arrayRef[1]);
						if(posicionPieza == pos && !gp.master.isFalling){
							// Marks the UI entry by the piece's sprite name, then counts it, fires
							// the destroy callback and removes the piece from the board and the
							// list.
							ActualizarIngredientes(gp.thisPiece.GetComponent<SpriteRenderer>().sprite.name);
							treasuresCollected++;
							gp.pd.onPieceDestroyed(gp);
							gp.removePiece();
							treasureList.Remove(gp);
							break;
						}
					}
				}
			}	
			yield return new WaitForSeconds(TiempoActualizacion);
		}
	}
    IEnumerator routineCheck()
    {//tool to show win / lose conditions
        // Stops once isGameOver is set; gameOver sets it before its first yield, so later passes
        // no longer start it.
        while (!isGameOver)//not isGameOVer
        {
            if (TiempoLimite)
            {
                checkTime();
            }
            if (LimiteMovimientos)
            {
                checkMoves();
            }
            yield return new WaitForSeconds(TiempoActualizacion);
        }
	}
    IEnumerator timer()
    {//tool to keep active seconds counter
        // Counts whole seconds of scaled time, so pausing with timeScale 0 stops the clock.
        while (!isGameOver)
        {
            timeKeeper++;
            yield return new WaitForSeconds(1f);
        }
    }
    private void checkTime()
    {//keep active seconds counter
        // Ends the game once elapsed seconds reach the budget: with 120 allowed, the 120th elapsed
        // second triggers it.
        if (TiempoMaximo <= timeKeeper)
            StartCoroutine(gameOver());
    }
    private void checkMoves()
    {//keep track of remaining moves.
        if (gm.moves >= MovimientosPermitidos)
        {
            StartCoroutine(gameOver());
        }
    }
    //----------------------------------Data Section---------------------GAMEOVER
    //---------------COROUTINE LIST---------------------------------------//
    //-----COMPARTIR INTERNET-----------------
    IEnumerator RevisarConeccion()
    {
        // Pvp only: checks connectivity every second; on failure shows the disconnected window and
        // returns to the menu after SalirScena's wait. The loop exits once TerminarJuego is
        // cleared.
        while (Juego == TipoJuego.Pvp && TerminarJuego)
        {
            yield return new WaitForSeconds(1);
            if (!Conectado())
            {
                Desconectado();
                StartCoroutine(SalirScena());
            }

        }
        yield return new WaitForEndOfFrame();
        StopCoroutine(RevisarConeccion());
    }
    //--
    IEnumerator TiempoSinConeccion()
    {
        // Counts seconds since the rival's data last changed; ActualizarDatosPvp resets the count
        // on every new rival string, so 10 silent seconds end the match as a disconnect.
        while (Juego == TipoJuego.Pvp && TerminarJuego)
        {
            yield return new WaitForSeconds(1);
            TiempoConeccion++;
            if (TiempoConeccion >= 10)
            {
                Desconectado();
                TerminarPvp();
                StartCoroutine(SalirScena());
            }
        }
		yield return new WaitForSeconds(1);
		StopCoroutine(TiempoSinConeccion());
	}
    //-------GAMEOVER
    IEnumerator gameOver()
    {
        // Fresh counters end freeze, crafting, gravity and smoke effects as the end sequence
        // begins.
        Congelado = new Contador();
        Fabricando = new Contador();
		ModificadorGravedad = new Contador();
		ComtroladorBombaHumo = new Contador();
        gm.audioScript.gameOverSoundFx.play();//sound of gameover comes up
        gm.canMove = false;//no more move from player
        gm.gameState = GameState.GameFinalizing;
        isGameOver = true;//we need a bool to notify others know the game is over(not everyone have accesss to gm.gameState)
        yield return new WaitForSeconds(1f);
        #region REMAINING SPECIAL CANDIES WILL BE CONVERTED HERE.
        // With ConbertirRestantes, leftover time or moves become specials one at a time, half a
        // second apart, after the board has finished its possible-move check.
        if (ConbertirRestantes)
        {
            //check if board is done.
            while (!gm.checkedPossibleMove)//wait until board schecked
            {
                yield return new WaitForSeconds(.5f);
            }
            if (TiempoLimite)
            {
                while (convertTime())
                {
                    yield return new WaitForSeconds(.5f);
                }
            }
            if (LimiteMovimientos)
            {
                while (convertMoves())
                {
                    yield return new WaitForSeconds(.5f);
                }
            }
        }
        #endregion
        #region POP THE SPECIAL CANDIES//BLAST THEM ALL//DESTROYING PARTY OF CANDIES
        if (ActivarEspecialesAlTerminar)//if pop special candies is on
        {
			
            // Pops remaining specials one at a time: wait for the board check, pop a random
            // special, wait until that piece's pd is cleared, then pause so cascades settle before
            // looking again; ends when none are left.
            while (true)//LOOP
            {
                while (!gm.checkedPossibleMove)//wait until check complate
                {
                    yield return new WaitForSeconds(.5f);
                }
                //when check the board and then we check if the board have more special candies
                if (hasRemainingSpecials())
                {
					popASpecialPiece();
                    while (popPiece != null && popPiece.pd!=null)
                    {
                        yield return new WaitForSeconds(.5f);
                    }
                    if (gm.delayedGravity)
                    {
                        // With gameUpdateSpeed 0.2 and gravityDelayTime 0.1 this pause is (0.2 +
                        // 0.1) × 1.5 = 0.45 seconds.
                        yield return new WaitForSeconds((gm.gameUpdateSpeed + gm.gravityDelayTime) * 1.5f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(gm.gameUpdateSpeed * 1.5f);
                    }
                }
                else//if hasRemainingSpecials returns false, then it breaks
                { break; }
            }
        }
        else//if pop special candies is off-->we just continue to next game loop.
        {
            while (!gm.checkedPossibleMove)
            {
                yield return new WaitForSeconds(1f);
            }
        }
        #endregion
        yield return new WaitForSeconds(.5f);
        // GameOver is set only now, which ends updateStatus, right before the result is decided.
        gm.gameState = GameState.GameOver;
        validateWinLose();
    }
    //----------Compartir
    private void CambiarBotonCompartir()
    {
        // Runs every frame from Update; while the victory window is open it rewrites the share
        // button's five localized labels to match Compartido. The child path through the window
        // must match the prefab's layout.
        if (VentanaVictoria.activeSelf)
        {
            TextoMultiLenguaje textoCompartir = VentanaVictoria.transform.GetChild(5).transform.GetChild(2).transform.GetChild(3).transform.GetChild(0).GetComponent<TextoMultiLenguaje>();
            switch (Compartido)
            {
                case EstadoCompartir.Nada:
                    string[] textosNada = { "Compartir", "Share", "Partager", "Teilen", "Condividi" };
                    for (int i = 0; i < 5; i++)
                    {
                        textoCompartir.Textos[i] = textosNada[i];
                    }
                    break;
                case EstadoCompartir.Compartiendo:
                    string[] textosCompartiendo = { "Compartiendo...", "Sharing...", "Le partage...", "Teilen...", "Condivisione..." };
                    for (int i = 0; i < 5; i++)
                    {
                        textoCompartir.Textos[i] = textosCompartiendo[i];
                    }
                    break;
                case EstadoCompartir.Compartido:
                    string[] textosCompartido = { "Compartido.", "Shared.", "Partagé.", "Geteilt", "Ha condiviso." };
                    for (int i = 0; i < 5; i++)
                    {
                        textoCompartir.Textos[i] = textosCompartido[i];
                    }
                    break;
                case EstadoCompartir.Fallo:
                    string[] textosFallo = { "Fallo", "Failure.", "Panne.", "Fehler.", "Fallimento." };
                    for (int i = 0; i < 5; i++)
                    {
                        textoCompartir.Textos[i] = textosFallo[i];
                    }
                    break;
            }
        }
    }
    //--
    void validateWinLose()
    {
        // Stars with thresholds 10000/20000/30000: score 20000 earns 1 (not above 20000), 20001
        // earns 2 and 30001 earns 3; only the first threshold is inclusive.
        int ganarEstrella = 0;
        bool Gano = true;
        if (gm.score > TerceraEstrella)
        {
            ganarEstrella = 3;
        }
        else if (gm.score > SegundaEstrella)
        {
            ganarEstrella = 2;
        }
        else if (gm.score >= PrimeraEstrella)
        {
            ganarEstrella = 1;
        }
        // Each enabled goal can veto the win; in Pvp a rival that already reported 'Gane' in field
        // 0 also makes this a loss.
        if (RequerirPuntuacion && ganarEstrella == 0)
        {
            Gano = false;
        }
        if (Cremas)
        {
            if (CremaRestantes > 0)
            {
                Gano = false;
            }
        }
        if (ConseguirCaramelos && !collectedAll)
        {
            Gano = false;
        }
        if (RecolectarIngredientes)
        {
            if (NumeroDeIngredientes > treasuresCollected)
            {
                Gano = false;
            }
        }
        if (Juego == TipoJuego.Pvp && CampoRival(0) == "Gane")
        {
            Gano = false;
        }
        if (CaramelosCongelantes)
        {
            CaramelosCongelantes = false;
        }
        //--------------Recibir puntos------------------------
        PlayerPrefs.SetInt("Puntos" , (int)gm.score);
        PlayerPrefs.SetInt("Estrellas" , ganarEstrella);
        //#####################################################
        Compartido = EstadoCompartir.Nada;
        if (Gano)
        {
            // Field 0 tells the rival this side won; the Pvp branch sends it at once and awards
            // the room prize.
            mDatos[0] = "Gane";
            if (Juego == TipoJuego.Pvp)
            {
                if (CampoRival(0) != "Gane" && Juego == TipoJuego.Pvp)
                {
                    Multijugador.Instance.SendData(StringArrayJoin(mDatos));
                    GoogleManager.Instance.Progress.CambiarDinero(PVPRom.Premio, 189007);
                    VentanaVictoriaPvp.SetActive(true);
                    Multijugador.Instance.Terminado();
                    TerminarPvp();
                    IJ.Guardar();
                }
                else
                {
                    VentanaDerrotaPvp.SetActive(true);
                    Multijugador.Instance.Terminado();
                    TerminarPvp();
                    IJ.Guardar();
                }
                
            }
            else
            {
				// Non-Pvp win: load the leaderboard panel, save level progress, report the score
				// to the level's leaderboard (Tableros indexed by build index - 1), then store the
				// summed stars and scores of levels 1 and up in level slot 0.
				AsignarMundial();
                //Reportar avance
                GoogleManager.Instance.Progress.SetLevelProgress(SceneManager.GetActiveScene().buildIndex, (int)gm.score, ganarEstrella);
                Social.ReportScore(gm.score,
                Inventario.Instance.Tableros[SceneManager.GetActiveScene().buildIndex - 1].ID, (bool success) =>
               {
               });
                int total_stars = 0;
                int total_score = 0;
                for (int i = 1; i < GoogleManager.Instance.Progress.Progress.Length; i++)
                {
                    total_stars += GoogleManager.Instance.Progress.GetLevelProgress(i).Stars;
                    total_score += GoogleManager.Instance.Progress.GetLevelProgress(i).Score;
                }
                GoogleManager.Instance.Progress.SetLevelProgress(0, total_score, total_stars);
                GoogleManager.Instance.Progress.ActivarPve(189007, false);
                //----------------------------------------------
                //Drops------------------------
                DropManager drops = gameObject.GetComponent<DropManager>();
                if (Juego != TipoJuego.Pvp)
                {
                    drops.Items = new Drop[StringArraySplit(GoogleManager.Instance.Drops).Length];
                    for (int i = 0; i < drops.Items.Length; i++)
                    {
                        drops.Items[i] = new Drop();
                        string datosDrop = StringArraySplit(GoogleManager.Instance.Drops)[i];
                        drops.Items[i].StringDatos(datosDrop);
                    }
                }
                drops.GetDrop();
                //-----------------------------------------
                MostrarVentanaFinal(Gano, (int)gm.score, ganarEstrella, SceneManager.GetActiveScene().buildIndex * ganarEstrella);
            }
			// Gold is scene build index times stars, e.g. level 4 with 2 stars gives 8; this runs
			// for every win, Pvp included, and also bumps the CalificarJuego counter.
			GoogleManager.Instance.Progress.CambiarDinero((SceneManager.GetActiveScene().buildIndex * ganarEstrella), 189007);
			int contadorCalificar = PlayerPrefs.GetInt("CalificarJuego");
			contadorCalificar++;
			PlayerPrefs.SetInt("CalificarJuego", contadorCalificar);
			IJ.Guardar();
		}
		else
        {
            if (Juego == TipoJuego.Pvp)
            {
                VentanaDerrotaPvp.SetActive(true);
                Multijugador.Instance.Terminado();
                TerminarPvp();
                IJ.Guardar();
            }
            else
            {
                GoogleManager.Instance.Progress.ActivarPve(189007, false);
                // A non-Pvp loss costs one life.
                GoogleManager.Instance.Progress.CambiarVidas(-1);
                MostrarVentanaFinal(Gano, (int)gm.score, ganarEstrella, SceneManager.GetActiveScene().buildIndex * ganarEstrella);
                IJ.Guardar();
            }
        }
    }
    /// <summary>
    /// Fills up to three entries of the Mundial panel with the top scores of this level's
    /// leaderboard, and asks LoadUsersAndDisplay to add player names; it does nothing unless
    /// authenticated and Conectado succeeds.
    /// </summary>
    void AsignarMundial()
    {
        if (GoogleManager.Instance.Authenticated && Conectado())
        {
                Social.LoadScores(Inventario.Instance.Tableros[SceneManager.GetActiveScene().buildIndex - 1].ID, (scores) =>
             {
                 if (scores.Length > 0)
                 {
                     int cantidadMostrar = scores.Length;
                     if (cantidadMostrar > 3)
                     {
                         cantidadMostrar = 3;
                     }
                         ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
                     lb.id = Inventario.Instance.Tableros[SceneManager.GetActiveScene().buildIndex - 1].ID;
                     lb.LoadScores(ok =>
                     {
                         if (ok)
                         {
                                    LoadUsersAndDisplay(lb);
                         }
                         else
                         {
                             Debug.Log("Error retrieving leaderboardi");
                         }
                     });
                    for (int i = 0; i < cantidadMostrar; i++)
                     {
                         if (!Mundial.transform.GetChild(i).gameObject.activeSelf)
                         {
                             Mundial.transform.GetChild(i).gameObject.SetActive(true);
                         }
                         Mundial.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<Text>().text = scores[i].formattedValue.ToString();
                     }
                 }
                 else
                 {
                     Debug.Log("No scores loaded");
                 }
             });
        }
    }
    /// <summary>
    /// Loads profiles for the leaderboard's score owners and writes '#rank: name' into up to three
    /// Mundial children, pairing users[i] with scores by position; the panel itself is shown only
    /// once the game is over.
    /// </summary>
    internal void LoadUsersAndDisplay(ILeaderboard lb)
    {
        List<string> userIds = new List<string>();
        foreach (IScore score in lb.scores)
        {
            userIds.Add(score.userID);
        }
        Social.LoadUsers(userIds.ToArray(), (users) =>
        {
            string status = "Leaderboard loading: " + lb.title +
                " count = " +
                lb.scores.Length;
            int cont = lb.scores.Length;
            if (cont>3)
            {
                cont = 3;
            }
            for (int i = 0; i < cont; i++)
            {
                IUserProfile user = users[i];
                Mundial.transform.GetChild(i).gameObject.GetComponent<Text>().text="#"+(i+1)+": "+user.userName;
            }
            if (!Mundial.activeSelf && isGameOver)
            {
                Mundial.SetActive(true);
            }
            Debug.Log(status);
        });
    }
    /// <summary>
    /// Waits three seconds, during which the disconnect window stays on screen, then saves,
    /// destroys the inventory's parent object, resets GoogleManager's connection flags and loads
    /// scene 0.
    /// </summary>
    IEnumerator SalirScena()
    {
        yield return new WaitForSeconds(3);
        IJ.Guardar();
        Destroy(IJ.gameObject.transform.parent.gameObject);
        GoogleManager.Instance.Progress.Cargo = true;
        GoogleManager.Instance.EstabaConectado = false;
        GoogleManager.Instance.Conectado = false;
        SceneManager.LoadScene(0);
    }
	#region HABILIDADES ESPECIALES DE CARAMELOS ESPECIALES
	/// <summary>
	/// Called every frame: if no detonation is pending and specials remain, schedules Detonar in
	/// one second, and Detonando blocks rescheduling until it runs. With no specials left, pending
	/// detonations are dropped. Item 17 sets 3, giving three pops about a second apart.
	/// </summary>
	private void ActivarEspeciales()
	{
		if (Detonando)
			return;
		if (hasRemainingSpecials() && CantidadEspeciales > 0)
		{
			Invoke("Detonar", 1.0f);
			Detonando = true;
		}
		else
		{
			CantidadEspeciales = 0;
		}
	}
	bool Detonando;
	/// <summary>
	/// Pops one random special; popASpecialPiece relies on specialLeftOvers having just been
	/// refreshed by hasRemainingSpecials.
	/// </summary>
	void Detonar()
	{
		popASpecialPiece();
		if (CantidadEspeciales > 0)
			CantidadEspeciales--;
		Detonando = false;
	}
	#endregion
	#region Objetos
	/// <summary>
	/// Mirrors the smoke counter's running state onto the BombaHumo object every frame.
	/// </summary>
	IEnumerator CambiarEstadoBombaHumo()
	{
		while (true)
		{
			if (BombaHumo.activeSelf != ComtroladorBombaHumo.Conteo && ComtroladorBombaHumo != null)
			{
				BombaHumo.SetActive(ComtroladorBombaHumo.Conteo);
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}
	}
    public void CambiarMensajeFoto(string mensaje)
    {
        FacebookAdmin.Instance.Descripcion = mensaje;
    }
	/// <summary>
	/// Turns leftover seconds into specials: each true return converts one piece and spends
	/// SegundosPorEspecial seconds. With 20 seconds left and 5 per special it converts at 20, 15,
	/// 10 and 5 left, four specials, then returns false at 0.
	/// </summary>
	bool convertTime()
	{
		if (CaramelosCongelantes)
		{
			CaramelosCongelantes = false;
		}
		if (TiempoMaximo - timeKeeper >= 1)
		{
			randomSpecialABoard();
			timeKeeper += SegundosPorEspecial;//get some time off.
			return true;
		}
		return false;
	}
	/// <summary>
	/// Same for moves, spending from MovimientosPermitidos: 40 allowed and 32 made leaves 8,
	/// converting at 8 and at 3 left (allowed drops to 35, then 30), then -2 ends the loop.
	/// </summary>
	bool convertMoves()
	{
		if (CaramelosCongelantes)
		{
			CaramelosCongelantes = false;
		}
		if (MovimientosPermitidos - gm.moves >= 1)
		{
			randomSpecialABoard();
			MovimientosPermitidos -= MovimientosPorEspecial;//get one move replaced by special candy.
			return true;
		}
		return false;
	}
	/// <summary>
	/// Converts one random normal piece into a horizontal, vertical or bomb special with equal odds
	/// (Random.Range(0, 3) excludes 3), keeping its slot number.
	/// </summary>
	void randomSpecialABoard()
	{
		Board board = getRandomBoard();//Pick a random board
		gm.audioScript.convertingSpecialFx.play();//Sound is on.
		gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
		//---
		GameObject pieceManager = gm.pieceManager;
		switch (UnityEngine.Random.Range(0, 3))
		{
			case 0://Horizontal
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), board.piece.slotNum);
				break;
			case 1://vertical
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), board.piece.slotNum);
				break;
			case 2://bomb
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), board.piece.slotNum);
				break;
		}
	}
	/// <summary>
	/// Shows the fan for two seconds.
	/// </summary>
	void ActivarVentilador()
	{
		Ventilador.SetActive(true);
		Invoke("DesactivarVentilador", 2);
	}
	void DesactivarVentilador()
	{
		Ventilador.SetActive(false);
	}
	/// <summary>
	/// Applies a crafted item by id: 0–3 time, 4–7 moves, 8 and 9 SpecialFive/SpecialSix pieces,
	/// 14–17 vertical, 18–21 horizontal and 24–26 bomb specials on 1 to 3 pieces, 31 one of each,
	/// 22 one detonation, 17 and 21 three detonations, 32–35 own gravity change, 40 ends a freeze,
	/// 41 fan and ends smoke. Ids listed by EsObjetoOponente are only queued for the rival.
	/// </summary>
	private void UsarObjeto(int numero)
	{
		// A target cell is drawn up front for every id, and the conversion animation plays only on
		// this first cell even when more cells are converted.
		Board board = getRandomBoard();
		GameObject pieceManager = gm.pieceManager;
		switch (numero)
		{
			case 0:
			case 1:
			case 2:
			case 3:
				IncrementarTiempo(numero);
				break;
			case 4:
			case 5:
			case 6:
			case 7:
				IncrementarMovimientos(numero);
				break;
			case 8:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<SpecialFive>(), 0);
				break;
			case 9:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<SpecialSix>(), 0);
				break;
			case 10:
			case 11:
			case 12:
			case 13:
				ActualizarObjOponente(numero);
				break;
			case 14:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				break;
			case 15:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				break;
			case 16:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				break;
			case 17:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				CantidadEspeciales = 3;
				break;
			case 18:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				break;
			case 19:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				break;
			case 20:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				break;
			case 21:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				CantidadEspeciales = 3;
				break;
			case 22:
				CantidadEspeciales = 1;
				break;
			case 23:
				ActualizarObjOponente(numero);
				break;
			case 24:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				break;
			case 25:
				gm.audioScript.convertingSpecialFx.play();//Sound is on.
				gm.animScript.doAnim(animType.CONVERTSPEC, board.arrayRef[0], board.arrayRef[1]);
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				break;
			case 26:
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				break;
			case 27:
			case 28:
			case 29:
			case 30:
				ActualizarObjOponente(numero);
				break;
			case 31:
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<VerticalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<HorizontalPiece>(), 0);
				board = getRandomBoard();
				board.convertToSpecialNoDestroy(pieceManager.GetComponent<BombPiece>(), 0);
				break;
			case 32:
			case 33:
			case 34:
			case 35:
				DisminuirGravedad = false;
				ModificarGravedad(numero);
				break;
			case 36:
			case 37:
			case 38:
			case 39:
				ActualizarObjOponente(numero);
				break;
			case 40:
				// Replacing the freeze counter ends a freeze in progress.
				Congelado = new Contador();
				break;
			case 41:
				ActivarVentilador();
				ComtroladorBombaHumo = new Contador();
				break;
		}
	}
	/// <summary>
	/// Queues an item for the rival: field 5 holds the id and field 10 a new random token, so the
	/// rival can tell a fresh use from the same data arriving again; ActualizarDatos sends it when
	/// the joined string changes.
	/// </summary>
	void ActualizarObjOponente(int numero)
	{
		mDatos[5] = numero.ToString();
		mDatos[10] = UnityEngine.Random.Range(1, 999999).ToString();
	}
	/// <summary>
	/// Every frame while the gravity counter runs, sets GravedadActual from the item's Gravedad in
	/// hundredths: own items subtract, rival items add. With original 0.3 and Gravedad 10 the
	/// player's item gives 0.2 and the rival's 0.4. Once the counter has run out, the value returns
	/// to the original.
	/// </summary>
	IEnumerator ActualizarGravedad()
	{
		while (true)
		{
            if (ModificadorGravedad.Conteo)
            {
                if (ModificadorGravedad.ID > -1)
                {
                    // Items whose Uso is Pvp always add, whatever DisminuirGravedad says.
                    if (IJ.DataBase[ModificadorGravedad.ID].Uso != TipoUso.Pvp)
                    {
                        if (DisminuirGravedad)
                        {
                            GravedadActual = GravedadOriginal + (IJ.DataBase[ModificadorGravedad.ID].Gravedad / 100f);
                        }
                        else
                        {
                            GravedadActual = GravedadOriginal - (IJ.DataBase[ModificadorGravedad.ID].Gravedad / 100f);
                        }
                    }
                    else
                    {
                        GravedadActual = GravedadOriginal + (IJ.DataBase[ModificadorGravedad.ID].Gravedad / 100f);
                    }
                }
            }
            else if ((ModificadorGravedad.TiempoTotal - ModificadorGravedad.TiempoActual) <= 0)
            {
                if (GravedadActual != GravedadOriginal)
                {
                    ModificadorGravedad = new Contador();
                    GravedadActual = GravedadOriginal;
                }
            }
            yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// First draws cells without replacement until a filled cell holding a NormalPiece turns up. If
	/// none does, it keeps drawing any cell until one is filled and not special; that loop returns
	/// only once such a cell is drawn.
	/// </summary>
	private Board getRandomBoard()
	{
		Board randomBoard;
		List<Board> Boards = new List<Board>();
		// O(n)
		//spawn in a special randomly in 1 of the boards; anyboard
		Board[,] allBoard = gm.board;
		int ancho = allBoard.GetLength(0);
		int alto = allBoard.GetLength(1);
		for (int indexX = 0; indexX < ancho; indexX++)
		{
			for (int indexY = 0; indexY < alto; indexY++)
			{
				Board board = allBoard[indexX, indexY];
				Boards.Add(board);
			}
		}
		while (Boards.Count > 0)
		{
			randomBoard = Boards[UnityEngine.Random.Range(0, Boards.Count)];
			if (randomBoard.isFilled && randomBoard.piece.pd is NormalPiece)
			{
				return randomBoard;
			}
			else
			{
				Boards.Remove(randomBoard);
			}
		}
		while (true)
		{
			randomBoard = gm.board[UnityEngine.Random.Range(0, gm.boardWidth), UnityEngine.Random.Range(0, gm.boardHeight)];
			if (randomBoard.isFilled && !randomBoard.piece.pd.isSpecial)
			{
				return randomBoard;
			}
		}
	}
	#endregion
	/// <summary>
	/// Rebuilds specialLeftOvers from the whole board on each call: filled cells whose piece is not
	/// a NormalPiece, is destructible and doesn't opt out through ignorePopSpecial. Returns whether
	/// any were found.
	/// </summary>
	bool hasRemainingSpecials(){
		specialLeftOvers.Clear ();//clear the container.
		//need to dynamiclly search currentboard, there might been board destroyed.
		//recalculate all boards and put them into container called specialLeftOvers.
		Board[,] allBoard = gm.board;
		int ancho = allBoard.GetLength (0);
		int alto = allBoard.GetLength (1);
		for (int indexX = 0; indexX < ancho; indexX++) {
			for (int indexY = 0; indexY < alto; indexY++) {
				Board board = allBoard [indexX, indexY];
				//did sort the specials out.
				if(board.isFilled){
					if (!(board.pd is NormalPiece) 
						&& board.pd.isDestructible 
						&& !board.pd.ignorePopSpecial) {
						specialLeftOvers.Add (board);		
					}
				}
			}
		}
		//if the container is not empty for that moment
		if (specialLeftOvers.Count > 0) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Callers check hasRemainingSpecials first, which also refreshes the list this indexes.
	/// popPiece keeps the chosen piece so gameOver can wait for its pd to clear.
	/// </summary>
	void popASpecialPiece(){
		int index = UnityEngine.Random.Range (0, specialLeftOvers.Count);
		popPiece = specialLeftOvers.ToArray () [index].piece;
		specialLeftOvers.ToArray () [index].forceDestroyBox ();
	}
	/// <summary>
	/// Builds one collect entry per active candy type with a positive target, showing the type's
	/// sprite and a bar whose maximum is the target; in Pvp a matching rival entry goes under
	/// CaramelosRivalUI. Arrays are sized NumOfActiveType and indexed by type, so skipped types
	/// stay null.
	/// </summary>
	void setUpTypes(){
		if (placeholderPanel != null) {
			int i = 0;
			CaramelosRival = new BarManager[gm.NumOfActiveType];
			UICaramelos = new BarManager[gm.NumOfActiveType];
			for (int a = 0; a < gm.pieceTypes[0].skin.Length; a++) {
				if (Cantidad[a] > 0 && a < gm.NumOfActiveType) {
					GameObject newHolder = Instantiate (CollectPanelCandyPrefab);
					newHolder.transform.SetParent (placeholderPanel.transform);
					newHolder.transform.localScale = new Vector3 (1, 1, 1);
					newHolder.GetComponent<Image> ().sprite = gm.pieceTypes [0].skin [a].GetComponent<SpriteRenderer>().sprite;
					newHolder.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = gm.pieceTypes [0].skin [a].GetComponent<SpriteRenderer>().sprite;

					if (CollectGamePanel) {
						UICaramelos [a] = newHolder.GetComponentInChildren<BarManager> ();
					}

					UICaramelos[a].ValorMaximo = Cantidad [a];
					if(Juego == TipoJuego.Pvp)
					{
						GameObject newHolderPvp = Instantiate(CollectPanelCandyPrefab);
						newHolderPvp.transform.SetParent(CaramelosRivalUI.transform);
						newHolderPvp.transform.localScale = new Vector3(1, 1, 1);
						newHolderPvp.GetComponent<Image>().sprite = gm.pieceTypes[0].skin[a].GetComponent<SpriteRenderer>().sprite;
						newHolderPvp.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = gm.pieceTypes[0].skin[a].GetComponent<SpriteRenderer>().sprite;
						CaramelosRival[a] = newHolderPvp.GetComponentInChildren<BarManager>();
						CaramelosRival[a].ValorMaximo = Cantidad[a];
					}
					i++;
				}
			}
		} else {
			Debug.LogError ("Placeholder panel missing for types... unable to create.Check winning conditions script again!");
		}
	}
	/// <summary>
	/// Creates one UI entry per required ingredient using TreasurePiece skin a for entry a, so
	/// NumeroDeIngredientes must not exceed the skin count; Pvp adds a rival copy.
	/// ActualizarIngredientes later finds entries by sprite name.
	/// </summary>
	void AgregarIngredientes()
	{
		if (IngredientesUI != null)
		{
			int i = 0;
			Ingredientes = new BarManager[NumeroDeIngredientes];
			IngredientesRival = new BarManager[NumeroDeIngredientes];
			for (int a = 0; a < NumeroDeIngredientes; a++)
			{
				GameObject newHolder = Instantiate(IngredientePrefab);
				newHolder.transform.SetParent(IngredientesUI.transform);
				newHolder.transform.localScale = new Vector3(1, 1, 1);
				newHolder.GetComponent<Image>().sprite = gm.pieceManager.GetComponent<TreasurePiece>().skin[a].GetComponent<SpriteRenderer>().sprite;
				newHolder.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = gm.pieceManager.GetComponent<TreasurePiece>().skin[a].GetComponent<SpriteRenderer>().sprite;

				if (RecolectarIngredientes)
				{
					Ingredientes[a] = newHolder.GetComponentInChildren<BarManager>();
				}
				if (Juego == TipoJuego.Pvp)
				{
					GameObject newHolderPvp = Instantiate(IngredientePrefab);
					newHolderPvp.transform.SetParent(IngredientesRivalUI.transform);
					newHolderPvp.transform.localScale = new Vector3(1, 1, 1);
					newHolderPvp.GetComponent<Image>().sprite = gm.pieceManager.GetComponent<TreasurePiece>().skin[a].GetComponent<SpriteRenderer>().sprite;
					newHolderPvp.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = gm.pieceManager.GetComponent<TreasurePiece>().skin[a].GetComponent<SpriteRenderer>().sprite;
					IngredientesRival[a] = newHolderPvp.GetComponentInChildren<BarManager>();
				}
				i++;
			}
		}
		else
		{
			Debug.LogError("Placeholder panel missing for types... unable to create.Check winning conditions script again!");
		}
	}
	/// <summary>
	/// Allows a new ingredient only while collected plus on-board stays below the requirement and
	/// fewer than MaximoEnPantalla are on the board. The percentage becomes a 1-in-N roll: 10 gives
	/// N = 10, 30 gives 1/0.3 = 3.33 truncated to 3, and 100 gives 1, which always passes.
	/// </summary>
	public bool canSpawnTreasure()
    {
		if (RecolectarIngredientes)
		{
			if (treasuresCollected + treasureList.Count < NumeroDeIngredientes && treasureList.Count < MaximoEnPantalla)
			{
				int chance = (int)(1 / (chanceToSpawn / 100.0));
				if (UnityEngine.Random.Range(0, chance) == 0)
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Toggles the pause menu outside Pvp and before game over; pausing sets Time.timeScale to 0,
	/// which also halts every WaitForSeconds loop here, timer included.
	/// </summary>
	public void Pausar()
	{
        if (isGameOver || Juego == TipoJuego.Pvp)
            return;
		if (!MenuPausa.activeSelf)
		{
			if (Juego == TipoJuego.Normal || Juego == TipoJuego.Tutorial)
			{
				MenuPausa.SetActive(true);
				gm.canMove = false;
				Time.timeScale = 0;
			}
		}
		else
		{
			MenuPausa.SetActive(false);
			gm.canMove = true;
			Time.timeScale = 1;
		}
	}
    /// <summary>
    /// Runs before Start: finds the Facebook helper, and in Pvp builds PVPRom from the room string
    /// and turns off time, move, conversion and freezing rules; Start later copies the room's
    /// goals. Outside Pvp it preloads the leaderboard panel.
    /// </summary>
    private void Awake()
    {

        PVPRom = new Room();
        #region Conectar Facebook

        if (FBM == null)
        {
            if (GameObject.Find("Facebook") != null)
            {
                FBM = GameObject.Find("Facebook").GetComponent<FacebookAdmin>();

            }
        }

        #endregion
        if (Juego == TipoJuego.Pvp)
        {
            if (GoogleManager.Instance.RoomMultyJugador != null)
            {
                PVPRom = new Room(GoogleManager.Instance.RoomMultyJugador);
                TiempoLimite = false;
                LimiteMovimientos = false;
                ConbertirRestantes = false;//we dont need this convertfunction yet so...
                CaramelosCongelantes = false;
                StartCoroutine(CambiarUIObjetoOponente());
                // Rival panels rotate only when the room has candy or ingredient goals; otherwise
                // the general rival panel stays shown.
                if (PVPRom.ConseguirCaramelos || PVPRom.RecolectarIngredientes)
                {
                    StartCoroutine(CambiarUIPvp());
                }
                else
                {
                    if (!DatosOponente.activeSelf)
                    {

                        DatosOponente.SetActive(true);
                        Nombre.text = GoogleManager.Instance.NombreRival;
                    }
                }
            }
        }
        else
        {
            AsignarMundial();
        }
    }
    #region COMPARTIR FACEBOOK
    public void CompartirApk(string texto)
    {
        FacebookAdmin.Instance.ActualizarDescripcion(texto);
    }
    //BOTON COMPARTIR
    public void Compartir()
    {
        // Ignored while a share is running or done; only the idle and failed states allow another
        // attempt.
        if (Compartido != EstadoCompartir.Nada && Compartido != EstadoCompartir.Fallo)
        {
            return;
        }
        if (!IniciarJuego.Instance.MenuCompartir.activeSelf)//Si no tiene el Menu Compartir abierto, copia la pantalla y la comparte
        {
            StartCoroutine(FacebookAdmin.Instance.CapturarImagen());
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                FacebookAdmin.Instance.Compartir();
            }
            else
            {
                // Not logged in: start login and let CompartirAutomatico retry the share on a
                // later frame once logged in.
                FBM.Conectarse();
                AutoCompartir = true;
            }
            VentanaVictoria.transform.GetChild(5).transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);
        }
    }
    //--
    void CompartirAutomatico()
    {
        // Called every frame; the flag is cleared before calling Compartir, so the retry happens
        // once.
        if (AutoCompartir)
        {
            if (FB.IsLoggedIn)
            {
                AutoCompartir = false;
                Compartir();
            }
        }
    }
	#endregion
	/// <summary>
	/// Shows the rival's smoke and freeze overlays from fields 11 and 12, which the rival writes
	/// with bool.ToString, so TryParse reads 'True' or 'False'; missing or unreadable fields leave
	/// the overlays as they are.
	/// </summary>
	void ActualizarAvatarRival()
	{
		if (DatosOponente.activeSelf)
		{
            if (Juego == TipoJuego.Pvp)
            {
                bool humo;
                if (bool.TryParse(CampoRival(11), out humo))
                {
                    if (BombaHumoRival.activeSelf != humo)
                    {
                        BombaHumoRival.SetActive(humo);
                    }
                }
                bool congelado;
                if (bool.TryParse(CampoRival(12), out congelado))
                {
                    if (PanelCongeladoRival.activeSelf != congelado)
                    {
                        PanelCongeladoRival.SetActive(congelado);
                    }
                }
            }
		}
	}
	/// <summary>
	/// Applies an item the rival used on this player: 10–13 smoke for the item's time, 23 a
	/// score-state change plus every special detonated at once, 27–30 freeze, 36–39 gravity raised.
	/// </summary>
	public void UsarObjetoOponente(int numero)
	{
		switch (numero)
		{
			case 10:
			case 11:
			case 12:
			case 13:
				ActivarBombaHumo(numero);
				break;
			case 23:
				gm.CambiarEstadoScore();
				DesactivarEspeciales();
				break;
			case 27:
			case 28:
			case 29:
			case 30:
				Congelar(IJ.DataBase[numero].Tiempo);
				break;
			case 36:
			case 37:
			case 38:
			case 39:
				DisminuirGravedad = true;
				ModificarGravedad(numero);
				break;
		}
	}
	/// <summary>
	/// Lists exactly the ids that UsarObjeto queues for the rival and UsarObjetoOponente handles;
	/// ActualizarDatosPvp applies only these, so the three lists must stay in step.
	/// </summary>
	private static bool EsObjetoOponente(int numero)
	{
		switch (numero)
		{
			case 10:
			case 11:
			case 12:
			case 13:
			case 23:
			case 27:
			case 28:
			case 29:
			case 30:
			case 36:
			case 37:
			case 38:
			case 39:
				return true;
			default:
				return false;
		}
	}
	/// <summary>
	/// Detonates specials one after another in the same frame until hasRemainingSpecials finds
	/// none; a is only the loop's exit flag.
	/// </summary>
	private void DesactivarEspeciales()
	{
		int a = 0;
		while (a < 1)
		{
			if (hasRemainingSpecials())
			{
				Detonar();
			}
			else
			{
				a = 2;
			}
		}
	}
	/// <summary>
	/// Cycles the rival area every TiempoCambiarUIOponente seconds: general panel (name and avatar
	/// refreshed when the name changed), then candy bars if that goal is on, then ingredient bars.
	/// The first one-second wait means the goal flags are read after Start has copied them from the
	/// room.
	/// </summary>
	IEnumerator CambiarUIPvp()
	{
		yield return new WaitForSeconds(1);
		if (DatosOponente.activeSelf)
		{
			DatosOponente.SetActive(false);
		}
		if (CaramelosRivalUI.activeSelf)
		{
			CaramelosRivalUI.SetActive(false);
		}
		if (IngredientesRivalUI.activeSelf)
		{
			IngredientesRivalUI.SetActive(false);
		}
		while (!isGameOver)
		{
			if (!DatosOponente.activeSelf)
			{
				if (CaramelosRivalUI.activeSelf)
				{
					CaramelosRivalUI.SetActive(false);
				}
				if (IngredientesRivalUI.activeSelf)
				{
					IngredientesRivalUI.SetActive(false);
				}
				DatosOponente.SetActive(true);
				if (Nombre.text != GoogleManager.Instance.NombreRival)
				{
					Nombre.text = GoogleManager.Instance.NombreRival;
                    if (GoogleManager.Instance.AvatarRival > -1)
                        AvatarRival.sprite = IJ.Avatars[GoogleManager.Instance.AvatarRival];
                    else
                        AvatarRival.sprite = IJ.AvatarVacio;
                }
				yield return new WaitForSeconds(TiempoCambiarUIOponente);
			}
			if (ConseguirCaramelos)
			{
				if (DatosOponente.activeSelf)
				{
					DatosOponente.SetActive(false);
				}
				if (IngredientesRivalUI.activeSelf)
				{
					IngredientesRivalUI.SetActive(false);
				}
				if (!CaramelosRivalUI.activeSelf)
				{
					CaramelosRivalUI.SetActive(true);

				}
				yield return new WaitForSeconds(TiempoCambiarUIOponente);
			}
			if (RecolectarIngredientes)
			{
				if (DatosOponente.activeSelf)
				{
					DatosOponente.SetActive(false);
				}
				if (CaramelosRivalUI.activeSelf)
				{
					CaramelosRivalUI.SetActive(false);
				}
				if (!IngredientesRivalUI.activeSelf)
				{
					IngredientesRivalUI.SetActive(true);

				}
				yield return new WaitForSeconds(TiempoCambiarUIOponente);
			}
		}
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Watches MostrarVentanaObjetoOponente each frame and shows the rival-item window for five
	/// seconds with the item icon, rival name and avatar, and the item name in the current language
	/// colored by Calidad: 0 white, 1 green, 2 cyan, 3 blue.
	/// </summary>
	IEnumerator CambiarUIObjetoOponente()
	{
		while (!isGameOver && Juego == TipoJuego.Pvp)
		{
			if (MostrarVentanaObjetoOponente)
			{
				MostrarVentanaObjetoOponente = false;
				if (!VentanaObjetoOponente.activeSelf)
				{
					VentanaObjetoOponente.SetActive(true);
				}
				VentanaObjetoOponente.transform.GetChild(1).gameObject.GetComponent<Slots>().ID = ObjetoOponente;
				VentanaObjetoOponente.transform.GetChild(2).gameObject.GetComponent<Text>().text = GoogleManager.Instance.NombreRival;
				if (GoogleManager.Instance.AvatarRival > -1)
					VentanaObjetoOponente.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = IJ.Avatars[GoogleManager.Instance.AvatarRival];
				else
					VentanaObjetoOponente.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = IJ.AvatarVacio;
				VentanaObjetoOponente.transform.GetChild(4).gameObject.GetComponent<Text>().text = IJ.DataBase[ObjetoOponente].Nombre[(int)Inventario.Instance.Idioma];
				switch (IJ.DataBase[ObjetoOponente].Calidad)
				{
					case 0:
						VentanaObjetoOponente.transform.GetChild(4).gameObject.GetComponent<Text>().color = Color.white;
						break;
					case 1:
						VentanaObjetoOponente.transform.GetChild(4).gameObject.GetComponent<Text>().color = Color.green;
						break;
					case 2:
						VentanaObjetoOponente.transform.GetChild(4).gameObject.GetComponent<Text>().color = Color.cyan;
						break;
					case 3:
						VentanaObjetoOponente.transform.GetChild(4).gameObject.GetComponent<Text>().color = Color.blue;
						break;
				}
				yield return new WaitForSeconds(5f);
				if (VentanaObjetoOponente.activeSelf)
				{
					VentanaObjetoOponente.SetActive(false);

				}
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
		StopCoroutine(CambiarUIObjetoOponente());
	}
	/// <summary>
	/// Starts crafting unless crafting is already running (returns false). The wait is the item's
	/// Espera minus the inventory's Espera; the energy cost is Consumo minus the inventory's
	/// Consumo with a floor of 50: 80 - 20 = 60 costs 60, 40 - 0 = 40 costs 50. The gears show the
	/// item equipped in slot 2, or the basic gear.
	/// </summary>
	public bool PrepararObjeto(int id)
	{
        Debug.Log(id);
		if (Fabricando.Conteo)
			return false;
		Fabricando = new Contador();
        StartCoroutine(Fabricando.Contar(IJ.DataBase[id].Espera - IJ.Estatus.Espera, id));
		if ((IJ.DataBase[id].Consumo - IJ.Estatus.Consumo) > 50)
		{
			mEnergiaActual -= IJ.DataBase[id].Consumo - IJ.Estatus.Consumo;
		}
		else
		{
			mEnergiaActual -= 50;
		}
		Fabricacion.ValorMaximo = Fabricando.TiempoTotal;
		for (int i = 0; i < Engranes.Length; i++)
		{
			if (Engranes[i] != null)
			{
				if (IJ.Equipados[2].ID > -1)
				{
					Engranes[i].sprite = IJ.ItemIcons[IJ.Equipados[2].ID];
				}
				else
				{
					Engranes[i].sprite = EngraneBasico;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// Each frame: a counter with an id that has stopped counting means crafting finished. The
	/// counter is reset before UsarObjeto, so the item is applied once.
	/// </summary>
	void CrearObjeto()
	{
		if (Fabricando.ID > -1 && !Fabricando.Conteo)
		{
			Debug.Log("Fabricado Objeto numero " + Fabricando.ID);
			int numero = Fabricando.ID;
			Fabricando = new Contador();
			UsarObjeto(numero);
		}
	}
	public bool Ocupado()
	{
		return Fabricando.Conteo;
	}
	/// <summary>
	/// Tutorial levels use the tutorial item panel until the level has at least one star.
	/// </summary>
	private void AbrirVentanaObjetos()
	{
		switch (Juego)
		{
			case TipoJuego.Normal:
				UIObjetos.SetActive(true);
				break;

			case TipoJuego.Pvp:
				UIObjetos.SetActive(true);
				break;
			case TipoJuego.Tutorial:
				if (GoogleManager.Instance.Progress.GetLevelProgress(SceneManager.GetActiveScene().buildIndex).Stars <= 0)
                {
					UIObjetosTutorial.SetActive(true);
				}else
				{
					UIObjetos.SetActive(true);
				}
                break;
		}
	}
	#region Metodos Para Uso De Objetos
	/// <summary>
	/// Hides the fan and runs the freeze counter for tiempo seconds; ActualizarEstado shows the
	/// frozen panel while it counts.
	/// </summary>
	public void Congelar(float tiempo)
	{
		Congelado = new Contador();
		if(Ventilador.activeSelf && Ventilador!=null)
		{
			Ventilador.SetActive(false);
		}
        StartCoroutine(Congelado.Contar(tiempo, -1));
	}
	/// <summary>
	/// Each call replaces the previous counter, so a new gravity item restarts the effect with its
	/// own duration and id.
	/// </summary>
	public void ModificarGravedad(int id)
	{
		Item objeto = IJ.DataBase[id];
		ModificadorGravedad = new Contador();
		StartCoroutine(ModificadorGravedad.Contar(objeto.Tiempo, objeto.ID));
	}
	/// <summary>
	/// Same for smoke: a new item restarts the smoke counter that CambiarEstadoBombaHumo mirrors.
	/// </summary>
	public void ActivarBombaHumo(int id)
	{
		Item objeto = IJ.DataBase[id];
		ComtroladorBombaHumo = new Contador();
		StartCoroutine(ComtroladorBombaHumo.Contar(objeto.Tiempo, objeto.ID));
	}
	/// <summary>
	/// Called every frame to keep the appear animation in step with the current gravity speed and
	/// delay.
	/// </summary>
	public void ActualizarAparecer()
	{
		gm.appearModeSpeed = gm.gravityDropSpeed;
		gm.appearModeDelay = gm.gravityDelayTime;
	}
	#endregion
	// Use this for initialization

	void Start()
	{
		// gm must be fetched first; everything below reads it.
		gm = GetComponent<GameManager>();
		// Starts with status 'Jugando' and no queued item (-1) in field 5; the other fields stay
		// null until ActualizarDatos fills them.
		mDatos = new string[13];
		mDatos[0] = "Jugando";
		mDatos[5] = "-1";
		// Overlays scale with board size against an 8×9 reference: 8×9 gives a scale of 1×1, a
		// 6-wide board gives 0.75 wide.
		PanelCongelado.GetComponent<RectTransform>().localScale = new Vector3(((1f / 8f) * GM.boardWidth), (1f / 9f) * GM.boardHeight, 1f);
		PanelBG.transform.localScale = new Vector3(0.75f * GM.boardWidth, (7f / 9f) * GM.boardHeight, 1);
		if (ConseguirCaramelos)
		{
			// Candy panel y = -8 + h - 30h = -8 - 29h, e.g. -269 for a height of 9.
			CollectGamePanel.GetComponent<RectTransform>().localPosition = new Vector3(0, -8 + (GM.boardHeight + GM.boardHeight * -30), 0);
		}
		if (TiempoLimite)
		{
			// Time bar y = 0.8 + 1.3h, e.g. 12.5 for a height of 9.
			BarraTiempo.transform.localPosition = new Vector3(0, 0.8f + 1.3f * GM.boardHeight, 90);
		}
		//cambiar a pve activado
		if (Juego != TipoJuego.Pvp)
		{
            if (GoogleManager.Instance != null)
            {
                // Switches the progress record to PvE mode for the match; validateWinLose switches
                // it back when the match ends.
                GoogleManager.Instance.Progress.ActivarPve(189007, true);
               
            }
		}

		// Pvp copies the room's goals: every active candy type gets the same target
		// CantidadPorCaramelos, and PuntosParaGanar becomes the one-star score required.
		if (Juego == TipoJuego.Pvp)
		{
            if (GoogleManager.Instance.RoomMultyJugador != null)
            {
                Multijugador.Instance.SendData(StringArrayJoin(mDatos));
                gm.NumOfActiveType = PVPRom.Colores;
                RequerirPuntuacion = true;
                PrimeraEstrella = PVPRom.PuntosParaGanar;
                Cremas = PVPRom.Cremas;
                ConseguirCaramelos = PVPRom.ConseguirCaramelos;
                for (int i = 0; i < gm.NumOfActiveType; i++)
                {
                    Cantidad[i] = PVPRom.CantidadPorCaramelos;
                }
                RecolectarIngredientes = PVPRom.RecolectarIngredientes;
                NumeroDeIngredientes = PVPRom.CantidadPorRecolectar;
                if (!ConseguirCaramelos)
                {
                    CaramelosRivalUI.SetActive(false);
                }
                if (!RecolectarIngredientes)
                {
                    IngredientesRivalUI.SetActive(false);

                }
                if (!Cremas)
                {
                    CremaRival.transform.parent.gameObject.SetActive(false);
                }
            }
		}
		else
		{
            if (Juego == TipoJuego.Normal || Juego == TipoJuego.Tutorial)
            {
                if (PVPUI.activeSelf && PVPUI != null)
                {
                    PVPUI.SetActive(false);
                    IngredientesRivalUI.SetActive(false);

                }
            }
		}
        if (Juego == TipoJuego.Normal || Juego == TipoJuego.Tutorial)
        {
            if (CaramelosRivalUI.activeSelf)
            {
                CaramelosRivalUI.SetActive(false);
            }
        }
		if(!TiempoLimite)//if not cool-->deactivate canvas group for timer related ui.
		{
			if(timeText)
			timeText.gameObject.SetActive (false);
			if(BarraTiempo)
			BarraTiempo.gameObject.SetActive (false);
		}
		if (!Cremas)//if not cool-->deactivate canvas group for remaining candies ui.
		{
			Crema.transform.parent.gameObject.SetActive(false);
		}
		if (!RecolectarIngredientes)
		{
			IngredientesUI.SetActive(false);
			if (Juego == TipoJuego.Pvp)
			{
				if (IngredientesRivalUI.activeSelf)
				{
					IngredientesRivalUI.SetActive(false);
				}
			}
		}
		else
		{
			AgregarIngredientes();
		}
		// The candy panel is hidden only if a GameObject named CollectGamePanel is found by name.
		if (!ConseguirCaramelos) {
			//if the type collection config is off
			GameObject leftPanel = GameObject.Find ("CollectGamePanel");//this is target UI
			if (leftPanel != null) {
				CollectGamePanel.SetActive(false);
			} else {
				Debug.LogError ("you have moved/renamed the left panel for \"Get types\" game.please revise Winning Conditions script!");
			}
		} else {
			setUpTypes();
		}
		// Status and end-check loops start first, then the connection checks, whose loops exit at
		// once outside Pvp, and finally startThisGame.
		StartCoroutine (updateStatus ());//--->updateStatus
		StartCoroutine(routineCheck());

        StartCoroutine(RevisarConeccion());
        StartCoroutine(TiempoSinConeccion());
		//here we start
		startThisGame ();
	}
    /// <summary>
    /// Counters are created before the coroutines and Update read them; ActualizarEstatus runs last
    /// to fetch the inventory and apply its gravity, time and move bonuses.
    /// </summary>
    public void startThisGame()
    {
        Congelado = new Contador();
		Fabricando = new Contador();
		ModificadorGravedad = new Contador();
		ComtroladorBombaHumo = new Contador();
		StartCoroutine(timer());
        gm.StartGame();
        AbrirVentanaObjetos();
        StartCoroutine(RecuperarEnergia());
        StartCoroutine(RevisarScenaOponente());
        StartCoroutine(ActualizarGravedad());
        StartCoroutine(CambiarEstadoBombaHumo());
        ActualizarEstatus();
    }
    void ActualizarEstatus()
    {
        if(Inventario.Instance != null)
        {
            IJ = Inventario.Instance;
            // The inventory gravity bonus is in hundredths: drop speed 0.5 with Gravedad 20 gives
            // 0.3, floored at 0.
            GravedadOriginal = gm.gravityDropSpeed - (IJ.Estatus.Gravedad / 100f);
            if (GravedadOriginal < 0)
            {
                GravedadOriginal = 0;
            }
            GravedadActual = GravedadOriginal;
            if (TiempoLimite)
            {
                // TiempoInicial 120 plus a 30-second bonus gives 150; allowed moves likewise gain
                // the move bonus.
                TiempoMaximo = IJ.Estatus.Tiempo + TiempoInicial;
            }
            if (LimiteMovimientos)
            {
                MovimientosPermitidos += IJ.Estatus.Movimientos;
            }
        }
    }
	/// <summary>
	/// Grants moves by lowering the moves-made count, floored at 0: 30 made with a 5-move item
	/// leaves 25, while 3 made leaves 0. Items worth fewer than 1 move do nothing.
	/// </summary>
	void IncrementarMovimientos(int id)
	{
		int movimientos = IJ.DataBase [id].Movimientos;
		if (movimientos < 1)
		{ 
			return;
		}
		if (gm.moves - movimientos > 0)
		{
			gm.moves -= movimientos;
		}
		else
		{
			gm.moves = 0;
		}
	}
	/// <summary>
	/// Time items lower elapsed seconds the same way: 50 elapsed with a 30-second item leaves 20,
	/// and 20 elapsed leaves 0.
	/// </summary>
	void IncrementarTiempo(int id)
	{
		float tiempo = IJ.DataBase[id].Tiempo;
		if (tiempo < 1)
		{
			return;
		}
		if (timeKeeper - tiempo > 0)
		{
			timeKeeper -= tiempo;
		}
		else
		{
			timeKeeper = 0;
		}
	}
	/// <summary>
	/// Sum of unmet targets, ignoring overshoot: targets 10 and 5 with 12 and 2 matched give 0 + 3
	/// = 3. Cantidad must be at least as long as gm.matchCount.
	/// </summary>
	public int CalcularCaramelosRestantes()
	{
		int restantes = 0;
		for (int i = 0; i < gm.matchCount.Length; i++)
		{
			if (Cantidad[i] - gm.matchCount[i] > 0)
			{
				restantes += Cantidad[i] - gm.matchCount[i];
			}
		}
		return restantes;
	}
	/// <summary>
	/// Needs at least one element: ['Jugando', '120'] gives 'Jugando#120'. A field containing '#'
	/// would split into extra fields on the other side.
	/// </summary>
	public string StringArrayJoin(string[] valores)
	{
		string resultado = valores[0];
		for (int i = 1; i < valores.Length; i++)
		{
			resultado += "#" + valores[i];
		}
		return resultado;
	}
	public string[] StringArraySplit(string datos)
	{
		return datos.Split('#');
	}
	/// <summary>
	/// Reads field indice of the rival's latest string; null when there is no rival data yet or the
	/// string has fewer fields.
	/// </summary>
	private string CampoRival(int indice)
	{
		string datos = GoogleManager.Instance.DatosMultyJugadorRival;
		if (datos == null)
		{
			return null;
		}
		string[] campos = StringArraySplit(datos);
		return indice < campos.Length ? campos[indice] : null;
	}
	/// <summary>
	/// Fills the first unfilled bar whose sprite name matches, so two collected copies of the same
	/// ingredient fill two bars.
	/// </summary>
	void ActualizarIngredientes(string nombre)
	{
		for (int i = 0; i < Ingredientes.Length; i++)
		{
			if (Ingredientes[i].ImagenBarra.sprite.name == nombre && Ingredientes[i].ValorActual != 1)
			{
				Ingredientes[i].ValorActual = 1;
				break;
			}
		}
	}
	/// <summary>
	/// Joins with '&amp;' like ValorActualCaramelos; needs a non-empty array.
	/// </summary>
	public string IntArrayToString(int[] valores)
	{
		string resultado = string.Empty;
		resultado += valores[0].ToString();
		for (int i = 1; i < valores.Length; i++)
		{
			resultado += "&" + valores[i];
		}
		return resultado;
	}
	/// <summary>
	/// True when every enabled goal is met: score at least PrimeraEstrella, no cream left, no
	/// candies left and enough ingredients collected. EstadoJuego polls it every frame to start the
	/// ending.
	/// </summary>
	public bool Terminado()
	{
		if (RequerirPuntuacion)
		{
			if (gm.score < PrimeraEstrella)
			{
				return false;
			}
		}
		if (Cremas)
		{
			if (CremaRestantes > 0)
			{
				return false;
			}
		}
		if (ConseguirCaramelos)
		{
			if (CalcularCaramelosRestantes() > 0)
			{
				return false;
			}
		}
		if (RecolectarIngredientes)
		{
			if (NumeroDeIngredientes - treasuresCollected > 0)
			{
				return false;
			}
		}
		return true;
	}
	string ValorActualCaramelos()
	{
		string resultado = gm.matchCount[0].ToString();
		for (int i = 1; i < gm.matchCount.Length; i++)
		{
			resultado += "&" + (gm.matchCount[i]).ToString();
		}
		return resultado;
	}
	/// <summary>
	/// Parses an '&amp;'-joined list; entries that don't parse become 0.
	/// </summary>
	float[] ValorActualBarra(string datos)
	{
		string[] partes = datos.Split('&');
		float[] valores = new float[partes.Length];
		for (int i = 0; i < partes.Length; i++)
		{
			float valor;
			float.TryParse(partes[i], out valor);
			valores[i] = valor;
		}
		return valores;
	}
	/// <summary>
	/// In Pvp resends mDatos every half second even when unchanged, alongside the change-driven
	/// sends in ActualizarDatos.
	/// </summary>
	IEnumerator RevisarScenaOponente()
	{
		while (true)
		{
			if (Juego == TipoJuego.Pvp)
			{
				Multijugador.Instance.SendData(StringArrayJoin(mDatos));
			}
			else
			{
				StopCoroutine(RevisarScenaOponente());
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	/// <summary>
	/// Sets rival candy bars from field 3 and caps each at its maximum.
	/// </summary>
	void ActualizarCaramelosRival()
	{
		if (Juego == TipoJuego.Pvp)
		{
			if ((CampoRival(3) != null))
            {
                if (CaramelosRivalUI.activeSelf)
                {
                    float[] valores = ValorActualBarra(CampoRival(3));
                    for (int i = 0; i < CaramelosRival.Length; i++)
                    {
                        if (CaramelosRival[i] != null && i < valores.Length)
                        {
                            CaramelosRival[i].ValorActual = valores[i];
                        }
                        if (CaramelosRival[i].ValorActual >= CaramelosRival[i].ValorMaximo)
                        {
                            if (CaramelosRival[i] != null)
                            {
                                CaramelosRival[i].ValorActual = CaramelosRival[i].ValorMaximo;
                            }
                        }
                    }
                }
			}
		}
	}
	/// <summary>
	/// Tutorial levels use their own energy bar and label.
	/// </summary>
	void ActualizarBarraEnergia()
	{
		if (IJ != null)
		{
			switch (Juego)
			{
				case TipoJuego.Normal:
				case TipoJuego.Pvp:
					BarraEnergia.ValorMaximo = IJ.Estatus.Energia;
					BarraEnergia.ValorActual = mEnergiaActual;
					CantidadEnergia.text = BarraEnergia.ValorActual.ToString() + " / " + IJ.Estatus.Energia.ToString();
					break;
				case TipoJuego.Tutorial:
					BarraEnergiaTutorial.ValorMaximo = IJ.Estatus.Energia;
					BarraEnergiaTutorial.ValorActual = mEnergiaActual;
					CantidadEnergiaTutorial.text = BarraEnergiaTutorial.ValorActual.ToString()+" / "+ IJ.Estatus.Energia.ToString();
					break;
			}
		}
	}
	/// <summary>
	/// Each second adds 1 + Recarga, kept between 0 and the maximum: with maximum 100 and Recarga
	/// 2, 98 becomes 100, not 101; a sum at or below 0 sets 0. Without an inventory it adds 1 with
	/// no cap.
	/// </summary>
	IEnumerator RecuperarEnergia()
	{
		while (!isGameOver)
		{
			yield return new WaitForSeconds(1);
			if (IJ != null)
			{
				if ((mEnergiaActual + (1 + IJ.Estatus.Recarga)) <= IJ.Estatus.Energia && (mEnergiaActual + (1 + IJ.Estatus.Recarga)) > 0)
				{
					mEnergiaActual += (1 + IJ.Estatus.Recarga);
				}
				else if ((mEnergiaActual + (1 + IJ.Estatus.Recarga)) > IJ.Estatus.Energia && (mEnergiaActual + (1 + IJ.Estatus.Recarga)) > 0)
				{
					mEnergiaActual = IJ.Estatus.Energia;
				}
				else if ((mEnergiaActual + (1 + IJ.Estatus.Recarga)) <= 0)
				{
					mEnergiaActual = 0;
				}
			}
			else
			{
				mEnergiaActual += 1;
			}
		}
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Sets rival ingredient bars from field 4.
	/// </summary>
	void ActualizarIngredientesRival()
	{
		if (Juego == TipoJuego.Pvp)
		{
			if (IngredientesRivalUI.activeSelf)
			{
				for (int i = 0; i < IngredientesRival.Length; i++)
				{
					if ((CampoRival(4) != null))
					{
						float[] valores = ValorActualBarra(CampoRival(4));
						if (i < valores.Length)
						{
							IngredientesRival[i].ValorActual = valores[i];
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Local connection lost: locks the board, clears TerminarJuego and shows the disconnected
	/// window.
	/// </summary>
	void Desconectado()
	{
		gm.canMove = false;
		TerminarJuego = false;
		VentanaDesconectado.SetActive(true);
		Multijugador.Instance.Terminado();
	}
	/// <summary>
	/// Rival left: this player is paid the room prize before the opponent-disconnected window
	/// appears.
	/// </summary>
	void OponenteDesconectado()
	{
		gm.canMove = false;
		GoogleManager.Instance.Progress.CambiarDinero(PVPRom.Premio, 189007);
		TerminarJuego = false;
		VentanaOponenteDesconectado.SetActive(true);
		Multijugador.Instance.Terminado();
	}
	/// <summary>
	/// Connectivity test by a synchronous DNS lookup; any exception counts as offline and also ends
	/// the multiplayer session. It runs every second in Pvp and from RivalExiste every frame.
	/// </summary>
	public bool Conectado()
	{
		try
		{
			IPHostEntry host = Dns.GetHostEntry("www.google.com");
			Debug.Log(host.ToString());
			return true;
		}
		catch
		{
			Multijugador.Instance.Terminado();
			TerminarPvp();
			return false;
		}
	}
	/// <summary>
	/// With one racer left, only this player remains, so the rival has gone and this player gets
	/// the prize window; with none or no network it is a local disconnect. Either way the board
	/// locks and SalirScena returns to the menu; TerminarJuego keeps this one-shot.
	/// </summary>
	void RivalExiste()
	{
        if (Multijugador.Instance.GetRacers().Count == 1 && TerminarJuego && Juego == TipoJuego.Pvp && Multijugador.Instance != null)
        {
            TerminarJuego = false;
            gm.canMove = false;
			StartCoroutine(SalirScena());
			OponenteDesconectado();
			Multijugador.Instance.Terminado();
			TerminarPvp();
		}
		else if (Multijugador.Instance.GetRacers().Count == 0 || !Conectado() || Multijugador.Instance == null )
		{
			if (TerminarJuego && Juego == TipoJuego.Pvp)
			{
				TerminarJuego = false;
                gm.canMove = false;
				StartCoroutine(SalirScena());
				Desconectado();
				Multijugador.Instance.Terminado();
				TerminarPvp();
			}
		}
	}
	/// <summary>
	/// Back to the menu. Pvp also tears down the inventory root and resets connection flags like
	/// SalirScena. Outside Pvp the save and resets after LoadScene still run, since a non-additive
	/// LoadScene completes after the current frame rather than inside the call.
	/// </summary>
	public void Inicio()
	{
		Time.timeScale = 1;
		if (Juego == TipoJuego.Pvp)
		{
			IJ.Guardar();
			Destroy(IJ.gameObject.transform.parent.gameObject);
			GoogleManager.Instance.Progress.Cargo = true;
			GoogleManager.Instance.EstabaConectado = false;
			GoogleManager.Instance.Conectado = false;
			SceneManager.LoadScene(0);
		}
		else
		{
			SceneManager.LoadScene(0);
			IJ.Guardar();
			IJ.ReActivarUI = true;
			GoogleManager.Instance.DatosMultyJugadorRival = null;
			GoogleManager.Instance.DatosMultyJugador = null;
		}

	}
	public void RepetirNivel()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
    /// <summary>
    /// Only with a star on this level: instantiates the map's button at child buildIndex of the
    /// level list, runs its ElegirNivel, then loads the next scene. Without a star an ad is shown
    /// instead.
    /// </summary>
    public void ProximoNivel()
    {
        if (GoogleManager.Instance.Progress.GetLevelProgress(SceneManager.GetActiveScene().buildIndex).Stars > 0)
        {
			Instantiate(Inventario.Instance.Mapa.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).transform.GetChild(SceneManager.GetActiveScene().buildIndex).gameObject).GetComponent<BotonNivel>().ElegirNivel();
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }else
        {
            UnityADSManager.Instance.MostrarADS();
        }
    }
	public void Opciones()
	{
		IJ.MenuOpciones();
	}
    /// <summary>
    /// Starts the ending once all goals are met, clearing TerminarJuego so it happens once; in Pvp
    /// the status is sent immediately.
    /// </summary>
    private void EstadoJuego()
    {
		if (Terminado())
        {
			if (TerminarJuego && !isGameOver)
            {
                TerminarJuego = false;
                StartCoroutine(gameOver());
                if (Juego == TipoJuego.Pvp)
                {
                    Multijugador.Instance.SendData(StringArrayJoin(mDatos));
                }
            }
        }
    }
    /// <summary>
    /// Sizes the candy grids to (cell width + spacing) × entries: 100 + 10 with 4 entries gives
    /// 440. In Pvp a rival status of 'Gane' starts the ending here too.
    /// </summary>
    private void ActualizarUI()
    {
        Puntos.text = gm.score.ToString();
        if (CollectGamePanel != null)
        {
            CollectGamePanel.GetComponent<RectTransform>().sizeDelta = new Vector2((CollectGamePanel.GetComponent<GridLayoutGroup>().cellSize.x + CollectGamePanel.GetComponent<GridLayoutGroup>().spacing.x) * (AutoScala), CollectGamePanel.GetComponent<RectTransform>().sizeDelta.y);
        }
		if(CaramelosRivalUI!=null && Juego == TipoJuego.Pvp)
		{
			CaramelosRivalUI.GetComponent<RectTransform>().sizeDelta = new Vector2((CaramelosRivalUI.GetComponent<GridLayoutGroup>().cellSize.x + CaramelosRivalUI.GetComponent<GridLayoutGroup>().spacing.x) * (AutoScalaRival), CaramelosRivalUI.GetComponent<RectTransform>().sizeDelta.y);
		}
        if (Juego == TipoJuego.Pvp)
        {
            if(GoogleManager.Instance.DatosMultyJugadorRival != null)
            {
                if(StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Gane" && TerminarJuego)
                {
                    TerminarJuego = false;
                    StartCoroutine(gameOver());
                }
            }
        }
    }
    /// <summary>
    /// Refreshes mDatos each frame and sends it only when the joined string differs from the last
    /// one sent. Fields 6 to 12 are written after that comparison, so their changes go out with the
    /// next frame's send.
    /// </summary>
    private void ActualizarDatos()
    {
        if (Juego == TipoJuego.Pvp)
        {
            if(Multijugador.Instance != null)
            {
                RivalExiste();
                ActualizarDatosPvp();

            }
        }
        if (Cremas)
        {
            mDatos[2] = CremaRestantes.ToString();
        }
        if (ConseguirCaramelos)
        {
            mDatos[3] = ValorActualCaramelos();
            AutoScala = CollectGamePanel.transform.childCount;
            AutoScalaRival = CaramelosRivalUI.transform.childCount;
        }
        if (RecolectarIngredientes)
        {
            IngredientesRestantes = NumeroDeIngredientes - treasuresCollected;
            // A temporary BarManager is added only to call StringBarrasValoresActuales on the
            // ingredient bars, then destroyed.
            BarManager barraTemporal = gameObject.AddComponent<BarManager>();
            mDatos[4] = barraTemporal.StringBarrasValoresActuales(Ingredientes);
            Destroy(barraTemporal);
        }
		if(DatosAnteriores != StringArrayJoin(mDatos))
		{
			DatosAnteriores = StringArrayJoin(mDatos);
			if (Multijugador.Instance != null)
			{
				if (Juego == TipoJuego.Pvp)
				{
					Multijugador.Instance.SendData(StringArrayJoin(mDatos));
				}
			}
		}
        if(Juego == TipoJuego.Pvp)
        {
            mDatos[6] = gm.moves.ToString();
        }
        mDatos[7] = TiempoConeccion.ToString();
        mDatos[8] = GoogleManager.Instance.Progress.Foto.ToString();
        mDatos[9] = GoogleManager.Instance.Progress.Nombre;

        mDatos[11] = BombaHumo.activeSelf.ToString();
        mDatos[12] = PanelCongelado.GetBool("Congelar").ToString();
    }
    /// <summary>
    /// Field 1 carries this player's score while the rival reports 'Jugando', otherwise the room
    /// string. While the rival is playing or has won, its score, moves, creams, candies and
    /// ingredients are shown; new rival data resets the silence counter and applies a rival item
    /// when field 5 is a rival item id and field 10 is a new token.
    /// </summary>
    private void ActualizarDatosPvp()
    {
        if (Juego == TipoJuego.Pvp)
        {
            ActualizarAvatarRival();
            if (CampoRival(0) == "Jugando")
            {
                mDatos[1] = gm.score.ToString();
            }
            else
            {
                mDatos[1] = GoogleManager.Instance.RoomMultyJugador;
            }
            if (GoogleManager.Instance.DatosMultyJugadorRival != null && Juego == TipoJuego.Pvp)
            {
                if (StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Jugando" || StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Gane")
                {
                    PuntosRival.text = CampoRival(1) ?? "0";
					if (DatosOponente.activeSelf)
					{
						MovimientosRival.text = CampoRival(6) ?? "0";
					}
					if (Cremas)
                    {
                        CremaRival.text = CampoRival(2) ?? "0";
                    }
                    if (ConseguirCaramelos)
                    {
                        ActualizarCaramelosRival();
                    }
                    if (RecolectarIngredientes)
                    {
                        ActualizarIngredientesRival();
                    }
                    if (DatosAnterioresOponente != GoogleManager.Instance.DatosMultyJugadorRival)
                    {
                        TiempoConeccion = 0;
                        int objeto;
                        if (int.TryParse(CampoRival(5), out objeto) && EsObjetoOponente(objeto) && CampoRival(10) != null && CampoRival(10) != IdentificadorObj && StringArraySplit(GoogleManager.Instance.DatosMultyJugadorRival)[0] == "Jugando")
                        {
                            UsarObjetoOponente(objeto);
                            IdentificadorObj = CampoRival(10);
                            ObjetoOponente = objeto;
                            MostrarVentanaObjetoOponente = true;

                        }
                        DatosAnterioresOponente = GoogleManager.Instance.DatosMultyJugadorRival;
                    }
                }
                else
                {
                    PuntosRival.text = "0";
                    if (DatosOponente.activeSelf)
                    {
                        MovimientosRival.text = "0";
                    }
                }
            }
            else
            {
                PuntosRival.text = "0";
                if (DatosOponente.activeSelf)
                {
                    MovimientosRival.text = "0";
                }
            }
        }
    }
    /// <summary>
    /// Win: shows the victory window with stars, score and '+oro' gold; the next-level button is on
    /// only in Normal mode when another scene follows, e.g. 10 scenes and index 8 (10 &gt; 9).
    /// Starts event Evento if set and resets Derrotas. Loss: increments Derrotas and shows the
    /// defeat window.
    /// </summary>
    public void MostrarVentanaFinal(bool gano, int puntuacion, int estrellas, int oro)
	{
		if (gano)
		{
			VentanaVictoria.SetActive(true);
            VentanaVictoria.GetComponent<VentanaFinal>().Iniciar(estrellas, puntuacion, this, gano);
			VentanaVictoria.transform.GetChild(2).transform.GetChild(2).gameObject.SetActive((Juego == TipoJuego.Normal && SceneManager.sceneCountInBuildSettings > SceneManager.GetActiveScene().buildIndex +1));
			VentanaVictoria.transform.GetChild(7).transform.GetChild(0).GetComponent<Text>().text = "+" + oro.ToString();
            if (Evento >= 0)
            {
                Inventario.Instance.gameObject.GetComponent<AdminEventos>().AutoIniciarEvento(Evento);
            }
            Inventario.Instance.Derrotas = 0;
        }
		else
		{
            Inventario.Instance.Derrotas += 1;
            VentanaDerrota.SetActive(true);
            VentanaDerrota.GetComponent<VentanaFinal>().Iniciar(estrellas, puntuacion, this, gano);

        }
    }
	/// <summary>
	/// Picks up the inventory singleton once it exists; called each frame until then.
	/// </summary>
	private void AsignarInventario()
	{
		if (IJ == null)
		{
			if (Inventario.Instance != null)
			{
				IJ = Inventario.Instance;
			}
		}
	}
	// Update is called once per frame
	void Update()
    {
        // Per frame: UI and end checks run first, so a rival win or met goals start gameOver
        // before the frame's data is built and sent, then crafting, energy, detonations and share
        // state follow.
        AsignarInventario();
        ActualizarUI();
        ActualizarEstado();
        EstadoJuego();
        ActualizarDatos();
		CrearObjeto();
		ActualizarBarraEnergia();
		ActivarEspeciales();
		ActualizarAparecer();
        CompartirAutomatico();
		CambiarBotonCompartir();
    }

    /// <summary>
    /// Board moves are locked while the freeze overlay's fill is above 0.05, unless paused,
    /// finished or already ending; the crafting machine, slot and bar mirror Fabricando.
    /// </summary>
    private void ActualizarEstado()
    {
        if (!isGameOver)
        {
            PanelCongelado.SetBool("Congelar", Congelado.Conteo);
        }
        if (TerminarJuego && !isGameOver && !MenuPausa.activeSelf)
        {
            if (PantallaCongelar.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount > 0.05f)
            {
                gm.canMove = false;
            }
            else
            {
                gm.canMove = true;
            }
        }
        Maquina.SetBool("Fabricando", Fabricando.Conteo);
        MaquinaSlot.ID = Fabricando.ID;
        Fabricacion.ValorActual = Fabricando.TiempoActual;
    }
    /// <summary>
    /// Cancels crafting by replacing its counter.
    /// </summary>
    public void DetenerFabricacion()
    {
        Fabricando = new Contador();
    }
    /// <summary>
    /// Resets the multiplayer manager if a MultyPlayer object exists.
    /// </summary>
    private void TerminarPvp()
    {
		if (GameObject.Find("MultyPlayer") != null)
		{
			GameObject.Find("MultyPlayer").GetComponent<MultyPlayerManager>().ResetScrip();
		}
    }
}
