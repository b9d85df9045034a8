/*
 * Drives one level-select button. On Start it finds its star, progress, lock, number and
 * star-count children by fixed child index, and it takes its level number from its position among
 * its siblings. Each frame, Update keeps the lock, star group and required-star badge in step with
 * saved progress, and it animates newly earned stars while the map is shown. When the level is
 * unlocked, ElegirNivel copies this button's WinningConditions onto the shared Inventario one,
 * builds localized rule texts, and fills the level menu with rules and drop slots. It then hands
 * '#'-joined drop and rule strings to GoogleManager and, on build index 0, loads the top
 * leaderboard entries through asynchronous Social and Play Games callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using DataManager.GameLogic;
using System;

/// <summary>
/// Child layout the code relies on: child 1 holds the number Text, child 2 the progress markers,
/// child 3 the stars, child 4 the lock Image, and child 5 has the required-star count Text at its
/// child 3.
/// </summary>
public class BotonNivel : MonoBehaviour {

    /// <summary>
    /// Start overwrites this with the sibling index plus one, so any value set in the inspector
    /// only lasts until Start runs.
    /// </summary>
    [SerializeField]
    int Nivel;
    /// <summary>
    /// ActualizarCandado switches on the integer value of this enum: cases 0, 1 and 2 are handled,
    /// and any other value leaves the lock as it is.
    /// </summary>
    public BloqueoNivel Desbloqueo = BloqueoNivel.NivelAnterior;
    /// <summary>
    /// Last star count applied to this button. Update compares it with saved progress to detect a
    /// rise and start the animations once per rise.
    /// </summary>
    private int StarScore;
    [HideInInspector]
    public GameObject[] OnStars;
    [HideInInspector]
    public GameObject[] Avance;
    [HideInInspector]
    public List<Reglas> ReglasNivel;
    public GameObject Mapa;
    [HideInInspector]
    public Text Numero;
    public RectTransform MapRectTransform;
    /// <summary>
    /// Drop entries for this level. Only IDs above -1 get a menu slot, but every entry goes into
    /// the drop string sent to GoogleManager.
    /// </summary>
    public Drop[] Objetos;
    public GameObject MenuNivel, ObjetosDrop, SlotPrefab, TextoPrefab;
    public Inventario IJ;
    [HideInInspector]
    public Image Candado;
    [HideInInspector]
    public GameObject Estrellas;
    /// <summary>
    /// Star threshold for unlock case 2, compared with GetLevelProgress(0).Stars. It is also shown
    /// in the Cantidad badge while the level is locked.
    /// </summary>
    public int TotalEstrellas;
    [HideInInspector]
    public Text Cantidad;
    /// <summary>
    /// Filled lazily by Update once the component is found on this object.
    /// </summary>
    WinningConditions WC;

    void Start()
    {
        Avance = new GameObject[this.transform.GetChild(2).transform.childCount];
        for (int i = 0; i < Avance.Length; i++)
        {
            Avance[i] = this.transform.GetChild(2).transform.GetChild(i).transform.GetChild(0).gameObject;
        }
        Estrellas = this.transform.GetChild(3).gameObject;
        for (int i = 0; i < OnStars.Length; i++)
        {
            OnStars[i] = Estrellas.transform.GetChild(i).transform.GetChild(0).gameObject;
        }
        // The hierarchy order defines the level mapping: the third sibling becomes level 3, and it
        // reads progress for level 3.
        Nivel = this.transform.GetSiblingIndex() + 1;
        StarScore = GoogleManager.Instance.Progress.GetLevelProgress(Nivel).Stars;
        Candado = this.transform.GetChild(4).GetComponent<Image>();
        Numero = this.transform.GetChild(1).GetComponent<Text>();
        Cantidad = this.transform.GetChild(5).transform.GetChild(3).GetComponent<Text>();
        // Enables the first StarScore star images. For example, StarScore 2 enables OnStars[1] and
        // then OnStars[0]; with 0 nothing is enabled.
        for (int i = StarScore - 1; i >= 0; i--)
        {
            OnStars[i].GetComponent<Image>().enabled = true;
        }
        // All progress markers are shown together as soon as the level has any star, whatever the
        // count.
        if (StarScore > 0 && Avance.Length > 0)
        {
            for (int i = Avance.Length - 1; i >= 0; i--)
            {
                Avance[i].GetComponent<Image>().enabled = true;

            }
        }
    }
    /// <summary>
    /// Runs every frame from Update, and once more at the start of ElegirNivel, so the lock
    /// reflects saved progress before a level can be chosen.
    /// </summary>
    void ActualizarCandado()
    {
        if (Candado.gameObject != null)
        {
            switch ((int)Desbloqueo)
            {
                // Case 0: the level is always open, so the lock is only ever hidden.
                case 0:
                    if (Candado.gameObject.activeSelf)
                    {
                        Candado.gameObject.SetActive(false);
                    }
                    break;

                // Case 1 follows the previous level both ways. It unlocks once level Nivel - 1 has
                // at least one star, and it locks again if that count reads zero. Level 1 queries
                // level 0.
                case 1:
                    if (Candado.gameObject.activeSelf)
                    {
                        if (GoogleManager.Instance.Progress.GetLevelProgress(Nivel - 1).Stars > 0)
                        {
                            Candado.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (GoogleManager.Instance.Progress.GetLevelProgress(Nivel - 1).Stars <= 0)
                        {
                            Candado.gameObject.SetActive(true);
                        }
                    }
                    break;

                // Case 2 is one-way. It unlocks when the previous level has a star and
                // GetLevelProgress(0).Stars reaches TotalEstrellas, and it never locks again.
                case 2:
                    if (Candado.gameObject.activeSelf && GoogleManager.Instance.Progress.GetLevelProgress(Nivel - 1).Stars > 0 && GoogleManager.Instance.Progress.GetLevelProgress(0).Stars >= TotalEstrellas)
                    {
                        Candado.gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Does nothing unless GoogleManager reports an authenticated player. The board ID comes from
    /// Tableros[Nivel - 1], so level 1 uses entry 0.
    /// </summary>
    void AsignarMundial()
    {
        if (GoogleManager.Instance.Authenticated)
        {
            Social.LoadScores(Inventario.Instance.Tableros[Nivel - 1].ID, scores =>
            {
                if (scores.Length > 0)
                {
                    int totalScores = scores.Length;
                    // Only the first three scores are shown. For example, five loaded scores fill
                    // rows 0 to 2.
                    if (totalScores > 3)
                    {
                        totalScores = 3;
                    }
                    // A second request goes through a Play Games leaderboard to get user IDs for
                    // the names. Its callback runs asynchronously, so names may be written before
                    // or after the score texts below.
                    ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
                    lb.id = Inventario.Instance.Tableros[Nivel - 1].ID;

                    lb.LoadScores(ok =>
                   {
                       if (ok)
                       {
                           LoadUsersAndDisplay(lb);
                       }
                       else
                       {
                           UnityEngine.Debug.Log("Error retrieving leaderboardi");
                       }
                   });

                    for (int i = totalScores - 1; i >= 0; i--)
                    {
                        // Each row under MenuNivel child 6 → child 3 gets its formatted score in
                        // its child 0. Hidden rows are activated as they are filled.
                        GameObject Mundial = Inventario.Instance.MenuNivel.transform.GetChild(6).transform.GetChild(3).gameObject;

                        if (!Mundial.transform.GetChild(i).gameObject.activeSelf)
                        {
                            Mundial.transform.GetChild(i).gameObject.SetActive(true);
                        }
                        Mundial.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<Text>().text = scores[i].formattedValue.ToString();
                    }
                }
                else
                {

                    UnityEngine.Debug.Log("No scores loaded");

                }
            });
        }
    }
    /// <summary>
    /// Collects the user IDs of every loaded score in order, loads their profiles, and writes
    /// "#rank: name" into the first three rows. For example, the top entry becomes "#1: " plus that
    /// user's name.
    /// </summary>
    internal void LoadUsersAndDisplay(ILeaderboard lb)
    {
        GameObject Mundial = Inventario.Instance.MenuNivel.transform.GetChild(6).transform.GetChild(3).gameObject;

        List<string> userIds = new List<string>();
        foreach (IScore score in lb.scores)
        {
            userIds.Add(score.userID);
        }

        Social.LoadUsers(userIds.ToArray(), (users) =>
        {
            int totalScores = lb.scores.Length;
            if (totalScores > 3)
            {
                totalScores = 3;
            }
            for (int i = 0; i < totalScores; i++)
            {
                // Assumes the users array comes back in the same order as the requested IDs and
                // holds at least totalScores entries.
                IUserProfile user = users[i];
                Mundial.transform.GetChild(i).gameObject.GetComponent<Text>().text =
                    "#" + (i + 1) + ": " + user.userName;
            }
            // Re-shows the row container and the background Image of MenuNivel child 6, both of
            // which ElegirNivel hides before loading.
            if (!Mundial.activeSelf && totalScores > 0)
            {
                Mundial.SetActive(true);
                if (!Inventario.Instance.MenuNivel.transform.GetChild(6).GetComponent<Image>().enabled)
                {
                    Inventario.Instance.MenuNivel.transform.GetChild(6).GetComponent<Image>().enabled = true;
                }
            }
        });
    }
    /// <summary>
    /// Keeps the star group visible exactly when the lock is hidden, changing it only when the two
    /// disagree.
    /// </summary>
    void ActualizarEstrellas()
    {
        if (Estrellas.activeSelf && Candado.gameObject.activeSelf)
        {
            Estrellas.SetActive(false);
        }
        else
        {
            if (!Estrellas.activeSelf && !Candado.gameObject.activeSelf)
            {
                Estrellas.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The badge, which is the parent of Cantidad, is shown only in TotalEstrellas mode while the
    /// level is locked, and it displays the required total. In every other mode it stays hidden.
    /// </summary>
    void EstrellasNecesarias()
    {
        if (Desbloqueo == BloqueoNivel.TotalEstrellas)
        {
            if (Candado.gameObject.activeSelf)
            {
                Cantidad.text = TotalEstrellas.ToString();
            }
            if (!Candado.gameObject.activeSelf && Cantidad.transform.parent.gameObject.activeSelf)
            {
                Cantidad.transform.parent.gameObject.SetActive(false);
            }
            if (Candado.gameObject.activeSelf && !Cantidad.transform.parent.gameObject.activeSelf)
            {
                Cantidad.transform.parent.gameObject.SetActive(true);
            }
        }
        else
        {
            if (Cantidad.transform.parent.gameObject.activeSelf)
            {
                Cantidad.transform.parent.gameObject.SetActive(false);
            }
        }
    }
    private void Update()
    {
        // The lock is updated first so that ActualizarEstrellas and EstrellasNecesarias read the
        // new lock state in the same frame.
        ActualizarCandado();
        ActualizarEstrellas();
        EstrellasNecesarias();
        if (WC == null)
        {
            if (this.GetComponent<WinningConditions>() != null)
            {
                WC = this.GetComponent<WinningConditions>();
            }
        }
        Numero.text = Nivel.ToString();
        // StarScore is raised before the coroutine starts, so a rise from 1 to 3 stars starts the
        // animation once rather than every frame.
        if (Mapa.activeSelf && StarScore < GoogleManager.Instance.Progress.GetLevelProgress(Nivel).Stars)
        {
            StarScore = GoogleManager.Instance.Progress.GetLevelProgress(Nivel).Stars;
            StartCoroutine(AnimacionEstrellas(0.5f));
        }
    }

    /// <summary>
    /// The while loop runs a single pass. Each earned star whose Image is still disabled waits
    /// WaitTime and then plays "MiniStar", so new stars appear 0.5 s apart. After that, the
    /// progress animation starts if markers exist.
    /// </summary>
    IEnumerator AnimacionEstrellas(float WaitTime)
    {
        bool Activar = true;
        while (Activar)
        {
            for (int i = 0; i < StarScore; i++)
            {
                if (StarScore > 0 && !OnStars[i].GetComponent<Image>().enabled)
                {
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[i].GetComponent<Animation>().Play("MiniStar");
                }
            }
            if (Avance.Length > 0)
            {
                StartCoroutine(ActivarAvance(0.4f));
            }
            Activar = false;
        }
    }
    /// <summary>
    /// Same single pass for the progress markers: every disabled marker plays "Avance" 0.4 s after
    /// the previous one, but only when the level has stars.
    /// </summary>
    IEnumerator ActivarAvance(float WaitTime)
    {
        bool Activar = true;
        while (Activar)
        {
            for (int i = 0; i < Avance.Length; i++)
            {
                if (StarScore > 0 && !Avance[i].GetComponent<Image>().enabled)
                {
                    yield return new WaitForSeconds(WaitTime);
                    Avance[i].GetComponent<Animation>().Play("Avance");
                }
            }
            Activar = false;
        }
    }

    /// <summary>
    /// Joins with '#', so ["a", "b", "c"] becomes "a#b#c". A single element comes back unchanged,
    /// and a null or empty array gives an empty string.
    /// </summary>
    public string StringArrayJoin(string[] valores)
    {
        if (valores == null || valores.Length == 0)
        {
            return string.Empty;
        }
        string unido = valores[0];
        for (var i = 1; i < valores.Length; i++)
        {
            unido = unido + "#" + valores[i];
        }
        return unido;
    }
    public void ElegirNivel()
    {
        // ProximoNivel calls this on a fresh clone whose Update has not run: the lock is brought up to date first.
        ActualizarCandado();
        if (!Candado.gameObject.activeSelf)
        {
            // Stores the chosen level number on the Inventario referenced by IJ before any menu
            // content is built.
            IJ.EsenaSeleccionada = Nivel;
            #region asignar
            // Copies the level settings field by field from this button's WinningConditions onto
            // the one on Inventario's object, which then holds the rules of the chosen level.
            WinningConditions Actual = Inventario.Instance.gameObject.GetComponent<WinningConditions>();
            WinningConditions Boton = this.GetComponent<WinningConditions>();
            #region Variables
            Actual.Juego = Boton.Juego;
            Actual.NumeroIntroduccionInicio = Boton.NumeroIntroduccionInicio;
            Actual.Evento = Boton.Evento;
            Actual.SegundosPorEspecial = Boton.SegundosPorEspecial;
            Actual.ConbertirRestantes = Boton.ConbertirRestantes;
            Actual.MovimientosPorEspecial = Boton.MovimientosPorEspecial;
            Actual.ActivarEspecialesAlTerminar = Boton.ActivarEspecialesAlTerminar;
            Actual.TiempoLimite = Boton.TiempoLimite;
            Actual.TiempoInicial = Boton.TiempoInicial;
            Actual.LimiteMovimientos = Boton.LimiteMovimientos;
            Actual.MovimientosPermitidos = Boton.MovimientosPermitidos;
            Actual.RequerirPuntuacion = Boton.RequerirPuntuacion;
            Actual.PrimeraEstrella = Boton.PrimeraEstrella;
            Actual.SegundaEstrella = Boton.SegundaEstrella;
            Actual.TerceraEstrella = Boton.TerceraEstrella;
            Actual.CaramelosCongelantes = Boton.CaramelosCongelantes;
            Actual.ProbabilidadCongelar = Boton.ProbabilidadCongelar;
            Actual.TiempoCongelante = Boton.TiempoCongelante;
            Actual.TiempoDescongelar = Boton.TiempoDescongelar;
            Actual.Cremas = Boton.Cremas;
            Actual.ConseguirCaramelos = Boton.ConseguirCaramelos;
            // Cantidad is copied into a new array, so later changes to Actual.Cantidad don't alter
            // this button's array.
            Actual.Cantidad = new int[Boton.Cantidad.Length];
            for (int i = 0; i < Boton.Cantidad.Length; i++)
            {
                Actual.Cantidad[i] = Boton.Cantidad[i];
            }
            Actual.RecolectarIngredientes = Boton.RecolectarIngredientes;
            Actual.NumeroDeIngredientes = Boton.NumeroDeIngredientes;
            Actual.MaximoEnPantalla = Boton.MaximoEnPantalla;
            Actual.chanceToSpawn = Boton.chanceToSpawn;
            #endregion
            #endregion
            #region Reglas
            ReglasNivel.Clear();
            if (Boton.TiempoLimite)
            {
                // Each Reglas holds five texts, indexed in the same language order as LevelWord:
                // Spanish, English, French, German, Italian.
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                // The displayed limit adds Estatus.Tiempo to the level's starting time. For
                // example, 60 plus 10 shows "70 seconds".
                regla.Regla[0] = ("Terminar en menos de " + (Boton.TiempoInicial + Inventario.Instance.Estatus.Tiempo) + " segundos.");
                regla.Regla[1] = ("Finish in less than " + (Boton.TiempoInicial + Inventario.Instance.Estatus.Tiempo) + " seconds.");
                regla.Regla[2] = ("Terminer en moins de " + (Boton.TiempoInicial + Inventario.Instance.Estatus.Tiempo) + " secondes.");
                regla.Regla[3] = ("Beenden Sie in weniger als " + (Boton.TiempoInicial + Inventario.Instance.Estatus.Tiempo) + " Sekunden");
                regla.Regla[4] = ("Finire in meno di  " + (Boton.TiempoInicial + Inventario.Instance.Estatus.Tiempo) + " secondi.");
                ReglasNivel.Add(regla);
            }
            if (Boton.LimiteMovimientos)
            {
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                // The move count adds Estatus.Movimientos in the same way. For example, 20 plus 5
                // shows "25 movements".
                regla.Regla[0] = ("Terminar con solo " + (Boton.MovimientosPermitidos + Inventario.Instance.Estatus.Movimientos) + " movimientos.");
                regla.Regla[1] = ("Finish with only " + (Boton.MovimientosPermitidos + Inventario.Instance.Estatus.Movimientos) + " movements.");
                regla.Regla[2] = ("Finition avec seulement  " + (Boton.MovimientosPermitidos + Inventario.Instance.Estatus.Movimientos) + " mouvements.");
                regla.Regla[3] = ("Beenden Sie mit nur " + (Boton.MovimientosPermitidos + Inventario.Instance.Estatus.Movimientos) + " Bewegungen");
                regla.Regla[4] = ("Finire con solo   " + (Boton.MovimientosPermitidos + Inventario.Instance.Estatus.Movimientos) + " movimenti.");
                ReglasNivel.Add(regla);
            }
            if (Boton.RequerirPuntuacion)
            {
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                // Only the first-star threshold is stated as the score rule.
                regla.Regla[0] = ("Obtener " + Boton.PrimeraEstrella + " puntos.");
                regla.Regla[1] = ("Get " + Boton.PrimeraEstrella + " points.");
                regla.Regla[2] = ("Obtenez " + Boton.PrimeraEstrella + " points.");
                regla.Regla[3] = ("Bekommen " + Boton.PrimeraEstrella + " punkte.");
                regla.Regla[4] = ("Ottieni " + Boton.PrimeraEstrella + " punti.");
                ReglasNivel.Add(regla);
            }
            if (Boton.Cremas)
            {
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                regla.Regla[0] = ("Limpiar todos los charcos de crema");
                regla.Regla[1] = ("Clean all cream puddles.");
                regla.Regla[2] = ("Nettoyer toutes les flaques d’eau crème.");
                regla.Regla[3] = ("Reinigen Sie alle Creme Pfützen.");
                regla.Regla[4] = ("Pulire tutte le pozzanghere di crema.");

                ReglasNivel.Add(regla);
            }
            if (Boton.ConseguirCaramelos)
            {
                // Sums all required candy counts. For example, {5, 3, 0} gives 8.
                int CantidadTotal = 0;
                for (int i = 0; i < Boton.Cantidad.Length; i++)
                {
                    CantidadTotal += Boton.Cantidad[i];
                }
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                regla.Regla[0] = ("Destruir los  " + CantidadTotal + " caramelos diferentes.");
                regla.Regla[1] = ("Destroy the " + CantidadTotal + " different candies.");
                regla.Regla[2] = ("Détruire les " + CantidadTotal + " bonbons différents.");
                regla.Regla[3] = ("Zerstören Sie die " + CantidadTotal + " verschiedenen Süßigkeiten.");
                regla.Regla[4] = ("Distruggere le " + CantidadTotal + " caramelle diverse.");
                ReglasNivel.Add(regla);
            }
            if (Boton.RecolectarIngredientes)
            {
                Reglas regla = new Reglas();
                regla.Regla = new string[5];
                regla.Regla[0] = ("Recolectar las " + Boton.NumeroDeIngredientes + " envolturas diferentes.");
                regla.Regla[1] = ("Collect the " + Boton.NumeroDeIngredientes + " different wrappings.");
                regla.Regla[2] = ("Collectez les " + Boton.NumeroDeIngredientes + " emballages différents.");
                regla.Regla[3] = ("Sammeln Sie die " + Boton.NumeroDeIngredientes + " verschiedenen Wrapper.");
                regla.Regla[4] = ("Raccogliere  " + Boton.NumeroDeIngredientes + " diversi wrapper.");
                ReglasNivel.Add(regla);
            }
            #endregion
            // Indexed by Idioma like the rule texts. For example, index 1 at level 7 gives "Level
            // 7".
            string[] LevelWord = { "Nivel ", "Level ", "Niveau ", "Ebene ", "Livello " };
            // The leaderboard rows are hidden until LoadUsersAndDisplay fills them again for this
            // level.
            GameObject Mundial = Inventario.Instance.MenuNivel.transform.GetChild(6).transform.GetChild(3).gameObject;
            if (Mundial.activeSelf)
            {
                Mundial.SetActive(false);
            }
            MenuNivel.SetActive(true);
            if (IJ.Menu.activeSelf)
            {
                IJ.Menu.SetActive(false);
            }
            MenuNivel.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = LevelWord[(int)Inventario.Instance.Idioma] + Nivel;
            // The drop string is sent to GoogleManager before the menu is rebuilt.
            AsignarStringDrops();
            #region Destruir
            // Destroy takes effect at the end of the frame, so the old rule texts and slots are
            // still children while the new ones are added. They disappear afterwards.
            foreach (Transform child in MenuNivel.transform.GetChild(4).transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            foreach (Transform child in ObjetosDrop.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            #endregion
            #region resultados
            for (int i = 0; i < Objetos.Length; i++)
            {
                if (Objetos[i].ID > -1)
                {
                    GameObject NuevoSlot = Instantiate(SlotPrefab);
                    // SetParent keeps world position by default, so the scale is reset to 1 right
                    // after parenting.
                    NuevoSlot.transform.SetParent(ObjetosDrop.transform);
                    NuevoSlot.transform.localScale = new Vector3(1f, 1f, 1f);
                    Slots SlotDrop = NuevoSlot.GetComponent<Slots>();
                    SlotDrop.Tipo = tipos.DBItem;
                    SlotDrop.ID = Objetos[i].ID;
                    // A quantity label appears only above one. For example, 3 shows "x3", while 1
                    // or less leaves the label blank.
                    if (Objetos[i].Cantidad > 1)
                    {
                        SlotDrop.Objeto.transform.GetChild(0).GetComponent<Text>().text = "x" + Objetos[i].Cantidad;
                    }
                    else
                    {
                        SlotDrop.Objeto.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                    }
                }
            }
            #endregion
            #region Asignar reglas
            for (int i = 0; i < ReglasNivel.Count; i++)
            {
                GameObject NuevoTexto = Instantiate(TextoPrefab);
                NuevoTexto.transform.SetParent(MenuNivel.transform.GetChild(4).transform);
                NuevoTexto.transform.localScale = new Vector3(1f, 1f, 1f);

                // Each rule text is shown in the language chosen by Inventario.Instance.Idioma.
                NuevoTexto.GetComponent<Text>().text = ReglasNivel[i].Regla[(int)Inventario.Instance.Idioma];
            }
            AsignarStringReglas();
            #endregion
            // On build index 0 only: shows the saved best score for this level, hides the child 6
            // background until the names arrive, and starts the leaderboard load.
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Inventario.Instance.MenuNivel.transform.GetChild(6).transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text =
                GoogleManager.Instance.Progress.GetLevelProgress(Nivel).Score.ToString();
                if (Inventario.Instance.MenuNivel.transform.GetChild(6).GetComponent<Image>().enabled)
                {
                    Inventario.Instance.MenuNivel.transform.GetChild(6).GetComponent<Image>().enabled = false;
                }
                AsignarMundial();
            }
        }
    }
    /// <summary>
    /// Builds one DropString per entry in Objetos and joins them with '#', including the entries
    /// that got no slot.
    /// </summary>
    void AsignarStringDrops()
    {
        string[] ObjetosString = new string[Objetos.Length];
        for (int i = 0; i < ObjetosString.Length; i++)
        {
            ObjetosString[i] = Objetos[i].DropString();
        }
        GoogleManager.Instance.AsignarDrops(StringArrayJoin(ObjetosString));
        UnityEngine.Debug.Log(GoogleManager.Instance.Drops);
    }
    /// <summary>
    /// Sends only the current language's text of each rule, joined with '#'.
    /// </summary>
    void AsignarStringReglas()
    {
        string[] ReglasString = new string[ReglasNivel.Count];
        for (int i = 0; i < ReglasString.Length; i++)
        {
            ReglasString[i] = ReglasNivel[i].Regla[(int)Inventario.Instance.Idioma];
        }
        GoogleManager.Instance.AsignarReglas(StringArrayJoin(ReglasString));
    }
}
/// <summary>
/// Serializable so that lists of Reglas can be stored and shown by Unity.
/// </summary>
[Serializable]
public class Reglas
{
    public string[] Regla = new string[5];
    /// <summary>
    /// Joins all five texts with '&amp;'. StringRegla reverses this, provided no text itself
    /// contains '&amp;'.
    /// </summary>
    public string ReglasString()
    {
        string unido = Regla[0];

        for (var i = 1; i < Regla.Length; i++)
        {
            unido = unido + "&" + Regla[i];
        }
        return unido;
    }
    public void StringRegla(string d)
    {
        // Writes the pieces into Regla in order. Fewer pieces leave the remaining entries
        // unchanged, and d must not split into more pieces than Regla has slots.
        string[] Division = d.Split('&');
        for (int i = 0; i < Division.Length; i++)
        {
            Regla[i] = Division[i];
        }
    }
}
