/*
 * Runs rewarded ads and hands out their prizes. Start builds a prize table from the inventory
 * database. It also starts a polling coroutine that shows the gift button only in build scene 0,
 * and only while the menu is open, the network answers and an ad is ready. MostrarADS plays the
 * ad. HandleShowResult hides the button whatever the outcome, and on a finished view calls
 * ResivirReconpensa. In scene 0 that rolls a coin, item or Welvavia coin prize. In any other scene
 * it saves level progress, rebuilds the drop table and shows the end-of-level window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UnityADSManager : MonoBehaviour
{
    public GameObject BotonRegalo, ObjetoAdquirido;
    /// <summary>
    /// Rebuilt by AgregarRegalos with one entry per database index, so an entry's position in the
    /// list equals its ID.
    /// </summary>
    public List<Drop> Objetos;
    public Inventario IJ;
    public Slots ObjetoRecivido;
    public Sprite Dinero, AC;
    public Text Premio;
    /// <summary>
    /// Found by name in Update while scene 0 is active. The coin and Welvavia prizes play through
    /// it, and the item prize copies its volume.
    /// </summary>
    AudioSource Comtrol;
    public AudioClip PremioAudio;
    /// <summary>
    /// Set when an ad starts and cleared on every show result.
    /// </summary>
    public bool MostrandoAnuncio = false;
    /// <summary>
    /// Assigned lazily in Update, so it stays null until the first frame after Start.
    /// </summary>
    public static UnityADSManager Instance;
    // Use this for initialization
    void Start()
    {
      
        StartCoroutine(RevisarADS());
        AgregarRegalos();
    }

    // Update is called once per frame
    void Update()
    {
        // The name lookup runs only while the reference is missing, not every frame.
        if (SceneManager.GetActiveScene().buildIndex == 0 && Comtrol == null)
        {
            Comtrol = GameObject.Find("SFX").GetComponent<AudioSource>();
           
        }

        if (Instance == null)
        {
            Instance = this;
        }
    }
    void AgregarRegalos()
    {
        // Cleared first so repeated calls don't duplicate entries.
        Objetos.Clear();
        for (int a = 0; a < Inventario.Instance.DataBase.Count; a++)
        {
            Drop Regalo = new Drop();
            Regalo.ID = a; //id del objeto
            Regalo.Nombre = Inventario.Instance.DataBase[a].Nombre[0];//nombre del objeto

            // Higher Calidad lowers the weight. Calidad 0 gives 50 and Calidad 3 gives 35.
            Regalo.Probabilidad = 50 - (5 * Inventario.Instance.DataBase[a].Calidad); 
            // Pieza entries carry a quantity of 0. Other entries get 5 minus Calidad, so Calidad 1
            // gives 4.
            if (Inventario.Instance.DataBase[a].Tipo == tipos.Pieza) // exepcion si el objeto es una pieza
            {
                Regalo.Cantidad = 0;
            }
            else
            {
                Regalo.Cantidad = 5 - Inventario.Instance.DataBase[a].Calidad;
            }


            Objetos.Add(Regalo);
        }
    }
    public void cerrar()
    {

        // Hides the prize panel and empties the prize image's fill, so the next reveal starts from
        // 0.
        if (ObjetoAdquirido.activeSelf)
        {
            ObjetoAdquirido.gameObject.SetActive(false);
        }
        ObjetoRecivido.Objeto.GetComponent<Image>().fillAmount = 0;
    }
    public void MostrarADS()
    {
        ShowOptions options;
        // In build scene 0 the Inventario IJ is closed before the ad starts.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            IJ.Cerrar();
        }
        // If no ad is ready nothing happens, and MostrandoAnuncio stays false.
        if (Advertisement.IsReady("candyBlaze"))
        {
            options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            MostrandoAnuncio = true;
          
            Advertisement.Show("candyBlaze",options);
        }
    }
     /// <summary>
     /// Every outcome clears MostrandoAnuncio and hides the gift button, so the polling coroutine
     /// can show it again later. Only Finished grants a prize.
     /// </summary>
     void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                ResivirReconpensa();
                MostrandoAnuncio = false;
                BotonRegalo.SetActive(false);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                MostrandoAnuncio = false;
                BotonRegalo.SetActive(false);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                MostrandoAnuncio = false;
                BotonRegalo.SetActive(false);
                break;
        }
    }
    void ResivirReconpensa()
    {
        // Scene 0 rolls a random prize. Any other scene treats the ad as the reward on the
        // level-end screen.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            // The integer Range excludes its maximum, so the roll is 0 to 8. Rolls 0-4 pay coins
            // (5 in 9), 5-7 an item (3 in 9), and 8 Welvavia coins (1 in 9).
            int Reconpensa = UnityEngine.Random.Range(0, 9);




            switch (Reconpensa)
            {

                case 0:
                case 1:
                case 2:
                case 3:
                case 4:

                    //Dinero
                    int CantidadMonedas = UnityEngine.Random.Range(5, 20) * 50;
                    // CantidadMonedas is Range(5, 20) times 50, so 250 to 950 in steps of 50.
                    DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(CantidadMonedas, 189007);
                    // Child 1 of the prize object is hidden for coin and item prizes and shown
                    // only for the Welvavia prize.
                    if (ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.activeSelf)
                    {
                        ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    // ObjetoRecivido is disabled for currency prizes and enabled for item prizes.
                    ObjetoRecivido.enabled = false;
                    if (ObjetoRecivido.AC.gameObject.activeSelf)
                    {
                        ObjetoRecivido.AC.gameObject.SetActive(false);
                    }
                    ObjetoRecivido.Objeto.GetComponent<Image>().sprite = Dinero;
                    Premio.color = Color.white;
                    string[] TextoMonedas = { " Monedas", " Coins", " Pièces", " Münzen", " Monete" };
                    // Idioma cast to int indexes the five coin labels, so the language order must
                    // match this array.
                    Premio.text = CantidadMonedas + TextoMonedas[((int)Inventario.Instance.Idioma)];
                    
                    // Shows this object's first child once the prize sprite and text are set.
                    transform.GetChild(0).gameObject.SetActive(true);
                    Comtrol.clip = PremioAudio;
                    Comtrol.Play();

                    break;
                case 5:
                case 6:
                case 7:
                    //Items
                    ObjetoRecivido.enabled = true;
                    // Repeats until an entry passes its chance test. Each pass picks an entry
                    // uniformly and then accepts it with a chance of about 1 in probabilidad.
                    while (true)
                    {
                        int IndexArray = UnityEngine.Random.Range(0, Objetos.Count);
                        // Turns the percentage into a one-in-N roll with truncation. 50 gives 2,
                        // 35 gives (int)2.857 = 2, and 25 gives 4.
                        int probabilidad = (int)(1d / (Objetos[IndexArray].Probabilidad / 100d));
                        if (UnityEngine.Random.Range(0,probabilidad) == 0)
                        {   
                            
                            // Adds the item to the Inventario IJ with the entry's Cantidad, which
                            // is 0 for Pieza entries.
                            IJ.AgregarObjeto(Objetos[IndexArray].ID, Objetos[IndexArray].Cantidad,189007);
                            if (ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.activeSelf)
                            {
                                ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.SetActive(false);
                            }
                            ObjetoRecivido.ID = Objetos[IndexArray].ID;
                            // Calidad 0-3 sets the text color to white, green, cyan or blue. The
                            // count suffix, e.g. "Name x3", is added only when Cantidad is above
                            // 1. Any other Calidad leaves Premio's text and color from the
                            // previous prize.
                            switch (IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Calidad) //color de letras
                            {
                                case 0:
                                    Premio.color = Color.white;
                                    if (Objetos[IndexArray].Cantidad > 1)
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)] + "<color=#ffffffff> x" + Objetos[IndexArray].Cantidad + "</color> ";
                                    }
                                    else
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)];
                                    }
                                    break;
                                case 1:
                                    Premio.color = Color.green;
                                    if (Objetos[IndexArray].Cantidad > 1)
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)] + "<color=#ffffffff> x" + Objetos[IndexArray].Cantidad + "</color> ";
                                    }
                                    else
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)];
                                    }
                                    break;
                                case 2:
                                    Premio.color = Color.cyan;
                                    if (Objetos[IndexArray].Cantidad > 1)
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)] + "<color=#ffffffff> x" + Objetos[IndexArray].Cantidad + "</color> ";
                                    }
                                    else
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)];
                                    }
                                    break;
                                case 3:
                                    Premio.color = Color.blue;
                                    if (Objetos[IndexArray].Cantidad > 1)
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)] + "<color=#ffffffff> x" + Objetos[IndexArray].Cantidad + "</color> ";
                                    }
                                    else
                                    {
                                        Premio.text = IJ.DatosObjetos(ObjetoRecivido.ID, tipos.DBItem).Nombre[((int)Inventario.Instance.Idioma)];
                                    }
                                    break;
                                default:
                                    break;
                            }



                            transform.GetChild(0).gameObject.SetActive(true);
                            // A temporary AudioSource at Comtrol's volume plays the clip and is
                            // destroyed after the clip's length.
                            AudioSource audio = gameObject.AddComponent<AudioSource>();
                            audio.clip = PremioAudio;
                            audio.volume = Comtrol.volume;
                            audio.Play();
                            
                            Destroy(audio, PremioAudio.length);
                            // Leaves the while loop; the outer break then leaves the switch.
                            break;
                        }
                    }
                    break;
                case 8:
                    //WelvaviaCoin
                    int Welvavia = UnityEngine.Random.Range(1, 5) * 5;
                     // The Welvavia amount is Range(1, 5) times 5, so 5, 10, 15 or 20.
                     DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(Welvavia,189007);
                    Debug.Log("Obtuviste " + Welvavia + " Welvavia Coints");
                    if (ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.activeSelf == false)
                    {
                        ObjetoRecivido.Objeto.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    // Same disabling as the coin prize, but child 1 is shown and the AC sprite is
                    // used.
                    ObjetoRecivido.enabled = false;
                    if (ObjetoRecivido.AC.gameObject.activeSelf)
                    {
                        ObjetoRecivido.AC.gameObject.SetActive(false);
                    }
                    ObjetoRecivido.Objeto.GetComponent<Image>().sprite = AC;
                    Premio.color = Color.white;
                    Premio.text = Welvavia + " WelvaviaCoint";

                    transform.GetChild(0).gameObject.SetActive(true);

                    Comtrol.clip = PremioAudio; ;
                    Comtrol.Play();
                    break;
                case 9:
                    ResivirReconpensa();
                    break;
                default:
                    break;
            }
            Debug.Log(Reconpensa);
        }
        else
        {
            // Level-scene path: hides the defeat window, saves progress from the Puntos and
            // Estrellas PlayerPrefs, then grants a drop.
            Inventario.Instance.WC.VentanaDerrota.SetActive(false);
            DataManager.GameLogic.GoogleManager.Instance.Progress.SetLevelProgress(SceneManager.GetActiveScene().buildIndex, PlayerPrefs.GetInt("Puntos"), PlayerPrefs.GetInt("Estrellas"));
            DropManager drop = Inventario.Instance.WC.GetComponent<DropManager>();
            // The drop table arrives as one '#'-separated string. It is split once for the length
            // and again on each iteration, and each piece is parsed by Drop.StringDatos.
            drop.Items = new Drop[StringArraySplit(DataManager.GameLogic.GoogleManager.Instance.Drops).Length];
            for (int a = 0; a < drop.Items.Length; a++)
            {
                drop.Items[a] = new Drop();
                string Dat = StringArraySplit(DataManager.GameLogic.GoogleManager.Instance.Drops)[a];
                drop.Items[a].StringDatos(Dat);

            }
            drop.GetDrop();
            // The money shown and the money added are both buildIndex times Estrellas, so scene 4
            // with 3 stars gives 12.
            Inventario.Instance.WC.MostrarVentanaFinal(true,
                   PlayerPrefs.GetInt("Puntos"),
                   PlayerPrefs.GetInt("Estrellas"),
                   SceneManager.GetActiveScene().buildIndex*PlayerPrefs.GetInt("Estrellas"));//agregar dinero                    

            DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero((SceneManager.GetActiveScene().buildIndex)*PlayerPrefs.GetInt("Estrellas"),189007);
        }
    }
    /// <summary>
    /// Splits on '#'. A string with no '#' yields a single element.
    /// </summary>
    public string[] StringArraySplit(string datos)//sirve para sacar arreglos de strings desde firebase
    {
        return datos.Split('#');
    }
    /// <summary>
    /// Reports online when a DNS lookup succeeds and offline on any exception. The lookup blocks
    /// the caller until it finishes.
    /// </summary>
    public bool Conectado()// checa si esta conectado a internet
    {
        try
        {
            Debug.Log(System.Net.Dns.GetHostEntry("www.google.com").ToString());
            return true;
        }
        catch
        {
            return false;
        }

    }
    /// <summary>
    /// Never ends on its own. It rechecks every 5 s while IJ.Menu is active and every 1 s
    /// otherwise.
    /// </summary>
    IEnumerator RevisarADS()
    {
        bool Ciclarse = true;
        while (Ciclarse)
        {
         
            
                if (IJ.Menu.activeSelf)
                {
                    // Once the button is showing this test fails, so the next branch can still
                    // hide the button if the connection drops.
                    if (SceneManager.GetActiveScene().buildIndex == 0 && Conectado() && !BotonRegalo.activeSelf)
                    {

                        if (Advertisement.IsReady("candyBlaze") == true)
                        {
                            BotonRegalo.SetActive(true);
                        }
                        yield return new WaitForSeconds(5);

                    }
                    else if(!Conectado())
                    {
                        if (BotonRegalo.activeSelf)
                        {
                            BotonRegalo.SetActive(false);
                        }
                        yield return new WaitForSeconds(5);
                    }
                    else
                    {
                        yield return new WaitForSeconds(5);
                    }
                }
                else
                {
                    yield return new WaitForSeconds(1);
                }
            
        }
    }
}
