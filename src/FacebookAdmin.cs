using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.UI;
using System;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class FacebookAdmin : MonoBehaviour {

    /// <summary>
    /// Autoinvitar Activado
    /// </summary>
    bool AutoInvitar;
    /// <summary>
    /// Descripcion
    /// </summary>
    public string Descripcion;

    /// <summary>
    /// Instancia
    /// </summary>
    public static FacebookAdmin Instance;

    /// <summary>
    /// Direccion App Link
    /// </summary>
    private string AppLinkUrl{ get; set; }

    /// <summary>
    /// Captura Imagen
    /// </summary>
    public Texture2D Captura;
    Sprite CapturaSprite;


    private void Awake()
    {
        /// <summary>
        /// Inicializa SDK Facebook
        /// </summary>
        FB.Init(SetInit, onHideUnity);

        // Only the first instance becomes Instance; later copies still call FB.Init but are never
        // reachable through Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        // Invitar sets AutoInvitar when it has to sign in first; once the login completes, this
        // check sends the pending invite exactly once, because the flag is cleared before calling
        // Invitar.
        if (AutoInvitar && FB.IsLoggedIn)
        {
            // Cleared before Invitar so that, if login is still false inside Invitar, it can set
            // the flag again without looping every frame.
            AutoInvitar = false;

            Invitar();
        }

    }

    /// <summary>
    /// Activa Facebook
    /// </summary>
    private void SetInit()
    {

        if (FB.IsLoggedIn)
        {
            /// <summary>
            /// Esta conectado a Facebook
            /// </summary>
            Debug.Log("Conectado");

        }
        else
        {
            /// <summary>
            /// Esta desconectado de facebook
            /// </summary>
            Debug.Log("Desconectado");

        }

        ActualizarMenu(FB.IsLoggedIn);

    }

    /// <summary>
    /// Pausa Juego
    /// </summary>
    /// <param name="isGameShown"></param>
    private void onHideUnity(bool isGameShown)
    {
        // The SDK reports false while its overlay covers the game; timeScale 0 freezes time-based
        // gameplay until it reports true.
        if (!isGameShown)
        {
            /// <summary>
            /// Pausa el Juego
            /// </summary>
            Time.timeScale = 0;
        }
        else
        {
            /// <summary>
            /// Abre el Juego
            /// </summary>
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Conecta con Facebook
    /// </summary>
    public void Conectarse()
    {
        /// <summary>
        /// Conecta con Facebook
        /// </summary>
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, AuthCallBack);

        /// <summary>
        /// Conecta con Publicar
        /// </summary>
        FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, AuthCallBack);

    }

    /// <summary>
    /// Desconecta de Facebook
    /// </summary>
    public void Desconectarse()
    {
        /// <summary>
        /// Desconecta de Facebook
        /// </summary>
        FB.LogOut();

        /// <summary>
        /// Esta desconectado de facebook
        /// </summary>
        ActualizarMenu(FB.IsLoggedIn);
    }

    /// <summary>
    /// Recibe Informacion
    /// </summary>
    /// <param name="result"></param>
    private void AuthCallBack(IResult result)
    {
        // On error the menu is not refreshed, so AppLinkUrl keeps its previous value.
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                /// <summary>
                /// Esta conectado a Facebook
                /// </summary>
                Debug.Log("Conectado");

            }
            else
            {
                /// <summary>
                /// Esta desconectado de facebook
                /// </summary>
                Debug.Log("Desconectado");

             
            }

            ActualizarMenu(FB.IsLoggedIn);

        }
    }

    /// <summary>
    /// Actualiza informacion del Menu
    /// </summary>
    private void ActualizarMenu(bool conectado)
    {

        // The app link is only requested while signed in; on logout AppLinkUrl keeps its old
        // value.
        if (conectado)
        {
            FB.GetAppLink(ActualizarAppLink);

        }
    }

    /// <summary>
    /// Obtiene Link de App
    /// </summary>
    /// <param name="result"></param>
    private void ActualizarAppLink(IAppLinkResult result)
    {
        if (!String.IsNullOrEmpty(result.Url))
        {
            // Keeps the returned URL as is; Invitar builds a Uri from this value, so it must stay
            // a valid absolute address.
            AppLinkUrl = "" + result.Url + "";
        }
        else
        {
            // Fallback so AppLinkUrl is never empty when signed in; an empty value would make the
            // Uri in Invitar throw.
            AppLinkUrl = "https://www.google.com";
        }
    }



    /// <summary>
    /// Muestra la Imagen del Usuario
    /// </summary>
    /// <param name="result"></param>
    private void MostrarImagenPerfil(IGraphResult result)
    {
        if (result.Texture != null)
        {
        }
        else
        {
            Debug.Log(result.Error);
        }
    }

    /// <summary>
    /// Muestra el Nombre del Usuario
    /// </summary>
    /// <param name="result"></param>
    private void MostrarNombreUsuario(IResult result)
    {
        if (result.Error == null)
        {
        }
        else
        {
            Debug.Log(result.Error);
        }
    }

    /// <summary>
    /// Toma captura de la Pantalla
    /// </summary>
    public IEnumerator CapturarImagen()
    {

        /// <summary>
        /// Oculta Logo
        /// </summary>
        Inventario.Instance.WC.VentanaVictoria.transform.GetChild(5).transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);

        // ReadPixels reads the frame buffer, so the capture must wait until rendering of this
        // frame is finished; reading earlier would grab an incomplete image without the logo
        // hidden.
        yield return new WaitForEndOfFrame();

        var width  = Screen.width;
        var height = Screen.height;

        // The previous capture and its sprite are released before the new one is made.
        if (Captura != null)
        {
            Destroy(CapturaSprite);
            Destroy(Captura);
        }
        // RGB24 without mipmaps, sized to the current screen, e.g. 1920x1080 gives a 1920x1080
        // texture with no alpha.
        Captura = new Texture2D(width, height, TextureFormat.RGB24, false);

        Captura.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the read pixels to the GPU so the sprite built from Captura shows the new
        // image.
        Captura.Apply();

        /// <summary>
        /// Muestra imagen capturada
        /// </summary>
        IniciarJuego.Instance.MenuCompartir.transform.GetChild(1).GetComponent<Image>().sprite = CapturaSprite = Sprite.Create(Captura, new Rect(0, 0, Captura.width, Captura.height), new Vector2());

        /// <summary>
        /// Activa Menu Compartir
        /// </summary>
        IniciarJuego.Instance.MenuCompartir.SetActive(true);


    }

    // <summary>
    /// Sube captura al Inicio de Sesion
    /// </summary>
    public IEnumerator SubirCaptura()
    {
        /// <summary>
        /// Desactiva Menu Compartir
        /// </summary>
        IniciarJuego.Instance.MenuCompartir.SetActive(false);

        // Waiting a frame lets the share menu disappear before the logo is shown again, so the
        // menu and the logo are never visible on screen together.
        yield return new WaitForEndOfFrame();

        /// <summary>
        /// Muestra Logo
        /// </summary>
        Inventario.Instance.WC.VentanaVictoria.transform.GetChild(5).transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(true);

        /// <summary>
        /// Codifica Captura
        /// </summary>
        byte[] screenshot = Captura.EncodeToJPG();

        /// <summary>
        /// Crea Formulario
        /// </summary>
        var wwwForm = new WWWForm();

        /// <summary>
        /// Agrega Foto
        /// </summary>
        wwwForm.AddBinaryData(DateTime.Now.ToString(), screenshot, DateTime.Now + ".jpg");

        /// <summary>
        /// Agrega Descripcion
        /// </summary>
        wwwForm.AddField("message",Descripcion);

        /// <summary>
        /// Solicita Subir Captura
        /// </summary>
        FB.API("me/photos", HttpMethod.POST, SubirImagenRetroceso, wwwForm);

    }

    /// <summary>
    /// Comparte Captura
    /// </summary>
    public void Compartir()
    {
        /// <summary>
        /// Actualiza Estado de Compartir
        /// </summary>
        Inventario.Instance.WC.Compartido = EstadoCompartir.Compartiendo;

        /// <summary>
        /// Sube Captura
        /// </summary>
        StartCoroutine(SubirCaptura());
    }

    /// <summary>
    /// Invita Amigos
    /// </summary>
    public void Invitar()
    {


        if (FB.IsLoggedIn)
        {
            // AppLinkUrl is only set after GetAppLink answers, so an invite before that callback
            // passes null to Uri and throws.
            FB.Mobile.AppInvite(new System.Uri(AppLinkUrl), new System.Uri("https://images.example/invitar/vista_previa.png"), InvitarRetroceso);

        }
        else
        {
            // Starts login and marks the invite as pending; Update sends it after FB.IsLoggedIn
            // becomes true.
            Conectarse();

            /// <summary>
            /// Intenta Autoinvitar
            /// </summary>
            AutoInvitar=true;

        }
    }



    /// <summary>
    /// Actualiza Descripcion
    /// </summary>
    /// <param name="texto"></param>
    public void ActualizarDescripcion(string texto)
    {
        Descripcion=texto;
    }

    /// <summary>
    /// Comparte contenido con Facebook
    /// </summary>
    /// <param name="result"></param>
    private void CompartirRetroceso(IResult result)
    {
        // A result that is neither cancelled, failed nor carries RawResult leaves Compartido
        // unchanged.
        if (result.Cancelled) //cancelo interaccion
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Fallo;
        }
        else if (!string.IsNullOrEmpty(result.Error)) //error 
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Fallo;
        }
        else if (!string.IsNullOrEmpty(result.RawResult)) //exito
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Compartido;
        }

    }

    /// <summary>
    /// Comparte contenido con Facebook
    /// </summary>
    /// <param name="result"></param>
    private void SubirImagenRetroceso(IResult result)
    {

        // Compartir set the state to Compartiendo; only these branches move it to Fallo or
        // Compartido, so an empty RawResult without error leaves it in Compartiendo.
        if (result.Cancelled) //cancelo interaccion
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Fallo;
        }
        else if (!string.IsNullOrEmpty(result.Error)) //error 
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Fallo;
        }
        else if (!string.IsNullOrEmpty(result.RawResult)) //exito
        {
            Inventario.Instance.WC.Compartido = EstadoCompartir.Compartido;
        }
    }


    /// <summary>
    /// Invita amigos a Facebook
    /// </summary>
    /// <param name="result"></param>
    private void InvitarRetroceso(IResult result)
    {
        if (result.Cancelled) //cancelo interaccion
        {
            Debug.Log("Invitar Canselado");
        }
        else if (!string.IsNullOrEmpty(result.Error)) //error 
        {
            Debug.Log("Error al Invitar");
        }
        else if (!string.IsNullOrEmpty(result.RawResult)) //exito
        {
            Debug.Log("Exitoso!");
        }
    }

    

}
