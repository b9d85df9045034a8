/*
 * Runs typed-out dialogue in a shared panel: Lista holds story conversations and Avisos holds
 * warnings, each a series of Mensaje entries with per-language text. Iniciar or IniciarAvisos
 * copies the first message into the single mensaje object and starts Hablar, which reveals it
 * letter by letter. SeguirConversacion, called on each advance, moves on only once the text is
 * fully shown, and at the end hides the panel and may open the level's rules. Update finds the
 * panel lazily and keeps font size, alignment, avatar and typing delay in step with mensaje.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// One dialogue line: avatar sprite, optional sound and extra object, text per language, alignment
/// and font size.
/// </summary>
[System.Serializable]
public class Mensaje
{
    public Sprite Imagen;
    public bool TocarSonido;
    public AudioClip Sonido;
    public bool MostrarObjeto;
    public GameObject ObjetoMostrado;
    public string[] Texto;
    public posiciontexto PosicionTexto;
    public int TamañoFuente = 19;

    /// <summary>
    /// Copies M's fields into this instance, so the one shared mensaje object describes the current
    /// line.
    /// </summary>
    public void NuevoMensaje(Mensaje M)
    {
        this.Imagen = M.Imagen;
        this.TocarSonido = M.TocarSonido;
        this.Sonido = M.Sonido;
        this.MostrarObjeto = M.MostrarObjeto;
        this.ObjetoMostrado = M.ObjetoMostrado;
        this.Texto = new string[M.Texto.Length];
        for(int i = 0; i < this.Texto.Length; i++)
        {
            this.Texto[i] = M.Texto[i];
        }
        this.Texto = M.Texto;
        this.TamañoFuente = M.TamañoFuente;
        this.PosicionTexto = M.PosicionTexto;
    }
}

/// <summary>
/// A sequence of messages; ComenzarNivel makes its end open the rules panel outside scene 0.
/// </summary>
[System.Serializable]
public class Conversacion
{
    public bool ComenzarNivel;
    public Mensaje[] Mensajes;
}

public class Conversaciones : MonoBehaviour {

    GameObject Dialogos;
    int Deletrear;
    Image Avatar;
    Text Texto;
    public Conversacion[] Lista;
    public Conversacion[] Avisos;
    float Espera;
    /// <summary>
    /// The message being displayed; Update, Hablar and the advance methods all read it.
    /// </summary>
    [HideInInspector]
    public Mensaje mensaje;
    int ConversacionActual;
    int MensajeActual;
    /// <summary>
    /// True while a warning from Avisos is shown; SeguirConversacion then delegates to
    /// SeguirAvisos.
    /// </summary>
    bool mAviso = false;

    /// <summary>
    /// Number of leading characters Hablar has revealed so far.
    /// </summary>
    int letraActual = 1;
    public bool Aviso
    {
        get
        {
            return mAviso;
        }
    }

    /// <summary>
    /// Forces font size 19 on every message of both lists, overriding values set in the inspector.
    /// </summary>
    private void Start()
    {
        for(int Con = 0; Con < Lista.Length; Con++)
        {
            for(int Men = 0; Men < Lista[Con].Mensajes.Length; Men++)
            {
                Lista[Con].Mensajes[Men].TamañoFuente = 19;
            }
        }
        for (int Con = 0; Con < Avisos.Length; Con++)
        {
            for (int Men = 0; Men < Avisos[Con].Mensajes.Length; Men++)
            {
                Avisos[Con].Mensajes[Men].TamañoFuente = 19;
            }
        }

    }

    // Update is called once per frame
    void Update () {
		// Once level 1 has at least one star, warning conversation 0 still on screen is hidden.
		if(DataManager.GameLogic.GoogleManager.Instance.Progress.GetLevelProgress(1).Stars > 0)
        {
            if(Dialogos != null && Dialogos.activeSelf && mAviso && ConversacionActual == 0)
            {
                Dialogos.SetActive(false);
            }
        }
        if (Dialogos == null)
        {
            Dialogos = Inventario.Instance.Dialogos;
        }
        else
        {
            // The panel layout is fixed: child 1 is the avatar image, child 2's first child the
            // text, and any child 3 the extra object a message shows.
            Avatar = Dialogos.transform.GetChild(1).GetComponent<Image>();
            Texto = Dialogos.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>();
            Texto.fontSize = mensaje.TamañoFuente;
            AliniarTexto();
        }
        if (Dialogos.activeSelf)
        {
            Avatar.sprite = mensaje.Imagen;
            // A 40-character line in the current language gives Espera 1/40 = 0.025 seconds per
            // letter.
            int timing = (mensaje.Texto[(int)Inventario.Instance.Idioma].Length / 1);
            // The letters of a message spread over one second.
            Espera = 1f / timing;
        }
        
    }

    /// <summary>
    /// Starts warning Id at its first message, plays its sound and places its extra object at the
    /// origin scaled 10 on x.
    /// </summary>
    public void IniciarAvisos(int Id)
    {
        ConversacionActual = Id;
        mAviso = true;
        MensajeActual = 0;
        Dialogos.SetActive(true);
        mensaje.NuevoMensaje(Avisos[Id].Mensajes[0]);
        if (mensaje.TocarSonido == true)
        {
            AudioSource.PlayClipAtPoint(mensaje.Sonido, Vector3.zero);
        }
        if (mensaje.MostrarObjeto == true)
        {
            GameObject BotonGO = Instantiate(mensaje.ObjetoMostrado);
            BotonGO.transform.SetParent(Dialogos.transform);
            BotonGO.transform.localScale = new Vector3(10, 1, 1);
            BotonGO.transform.position = new Vector3(0, 0, 0);
        }
        StartCoroutine(Hablar());
    }

    /// <summary>
    /// Advances a warning like SeguirConversacion; any extra object is removed first, and the new
    /// one is parented without rescaling.
    /// </summary>
    public void SeguirAvisos()
    {
        if (Dialogos.transform.childCount > 3)
        {
            Destroy(Dialogos.transform.GetChild(3).gameObject);
        }
        // Moves on only when a later message exists and the full text is already on screen;
        // otherwise the warning ends.
        if (Avisos[ConversacionActual].Mensajes.Length > MensajeActual + 1 && Texto.text == mensaje.Texto[(int)Inventario.Instance.Idioma])
        {
            MensajeActual++;
            mensaje.NuevoMensaje(Avisos[ConversacionActual].Mensajes[MensajeActual]);
            if (mensaje.TocarSonido == true)
            {
                AudioSource.PlayClipAtPoint(mensaje.Sonido, Vector3.zero);
            }
            StartCoroutine(Hablar());
            if (mensaje.MostrarObjeto == true)
            {
                GameObject BotonGO = Instantiate(mensaje.ObjetoMostrado);
                BotonGO.transform.SetParent(Dialogos.transform);
            }
        }
        else
        {
            if (Dialogos.transform.childCount > 3)
            {
                Destroy(Dialogos.transform.GetChild(3).gameObject);
            }
            if (Avisos[ConversacionActual].ComenzarNivel == true)
            {
                if (SceneManager.GetActiveScene().buildIndex != 0)
                {
                    GameObject.Find("Juego").GetComponent<IniciarJuego>().Reglas.SetActive(true);
                }
            }
            Dialogos.SetActive(false);
        }
    }

    /// <summary>
    /// Starts story conversation Id; Id 2 also calls Inventario's Equipamentosbasicos before the
    /// first line is shown.
    /// </summary>
    public void Iniciar(int Id)
    {
        ConversacionActual = Id;
        mAviso = false;
        MensajeActual = 0;
        Dialogos.SetActive(true);
        mensaje.NuevoMensaje(Lista[Id].Mensajes[0]);
        if(Id == 2)
        {
            Inventario.Instance.Equipamentosbasicos();
        }
        if (mensaje.TocarSonido == true)
        {
            AudioSource.PlayClipAtPoint(mensaje.Sonido, Vector3.zero);
        }
        if(mensaje.MostrarObjeto == true)
        {
            GameObject BotonGO = Instantiate(mensaje.ObjetoMostrado);
            BotonGO.transform.SetParent(Dialogos.transform);
            BotonGO.transform.localScale = new Vector3(1, 1, 1);
        }
        StartCoroutine(Hablar());
    }

    public void SeguirConversacion()
    {
        // Taps that arrive while Hablar is still typing return here, so a line cannot be skipped
        // part-way.
        if(mensaje.Texto[(int)Inventario.Instance.Idioma].Length > Texto.text.Length)
        {
            return;
        }
        if (mAviso)
        {
            SeguirAvisos();
            return;
        }
        // Child 3 is the previous message's extra object; it is removed before the next line or
        // the close.
        if (Dialogos.transform.childCount > 3)
        {
            Destroy(Dialogos.transform.GetChild(3).gameObject);
        }
        if (Lista[ConversacionActual].Mensajes.Length > MensajeActual + 1 && Texto.text == mensaje.Texto[(int)Inventario.Instance.Idioma])
        {
            MensajeActual++;
            mensaje.NuevoMensaje(Lista[ConversacionActual].Mensajes[MensajeActual]);
            if (mensaje.TocarSonido == true)
            {
                AudioSource.PlayClipAtPoint(mensaje.Sonido, Vector3.zero);
            }
            StartCoroutine(Hablar());
            if (mensaje.MostrarObjeto == true)
            {
                GameObject BotonGO = Instantiate(mensaje.ObjetoMostrado);
                BotonGO.transform.SetParent(Dialogos.transform);
                BotonGO.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            if (Dialogos.transform.childCount > 3)
            {
                Destroy(Dialogos.transform.GetChild(3).gameObject);
            }
            // Ending a level-start conversation opens the rules panel of the IniciarJuego on the
            // Juego object, except in scene 0.
            if (Lista[ConversacionActual].ComenzarNivel == true)
            {
                if (SceneManager.GetActiveScene().buildIndex != 0)
                {
                    GameObject.Find("Juego").GetComponent<IniciarJuego>().Reglas.SetActive(true);
                }
            }
            Dialogos.SetActive(false);
        }
    }

    /// <summary>
    /// Maps PosicionTexto values 0 to 8 onto upper, middle and lower rows, each left, center and
    /// right; other values keep the current alignment.
    /// </summary>
    void AliniarTexto()
    {
        switch ((int)mensaje.PosicionTexto)
        {
            case 0:
                Texto.alignment = TextAnchor.UpperLeft;
                break;

            case 1:
                Texto.alignment = TextAnchor.UpperCenter;
                break;

            case 2:
                Texto.alignment = TextAnchor.UpperRight;
                break;

            case 3:
                Texto.alignment = TextAnchor.MiddleLeft;
                break;

            case 4:
                Texto.alignment = TextAnchor.MiddleCenter;
                break;

            case 5:
                Texto.alignment = TextAnchor.MiddleRight;
                break;

            case 6:
                Texto.alignment = TextAnchor.LowerLeft;
                break;

            case 7:
                Texto.alignment = TextAnchor.LowerCenter;
                break;

            case 8:
                Texto.alignment = TextAnchor.LowerRight;
                break;
        }
    }

    /// <summary>
    /// Shows one more character of the current language every Espera seconds until the whole text
    /// is displayed, which is the state SeguirConversacion waits for.
    /// </summary>
    IEnumerator Hablar()
    {
        letraActual = 1;
        while (letraActual <= mensaje.Texto[(int)Inventario.Instance.Idioma].Length)
        {
            Texto.text = mensaje.Texto[(int)Inventario.Instance.Idioma].Substring(0, letraActual);
            Debug.Log(Espera);
            letraActual++;
            yield return new WaitForSeconds(Espera);
        }
        StopCoroutine(Hablar());
    }
}
