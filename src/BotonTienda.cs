/*
 * Runs one shop entry: each frame it fills the entry's name, icon and quantity label from the
 * inventory database according to the purchase type, limits the quantity slider to what the
 * player's balance allows, and then recomputes the units to buy and the price label in
 * MultyCompras. Comprar spends the balance and adds the item to the inventory once per unit,
 * playing a sound for each success and saving. Detalles is the selection handler: it resets every
 * sibling entry in the shop window, then shows this entry's buy button, slider, description and a
 * stat comparison against the equipped piece. AsignarVentanas must have supplied the description
 * and stats panels before Detalles runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonTienda : MonoBehaviour
{

    /// <summary>
    /// Set at runtime by Update from the object named "Inventario"; until then Update shows nothing
    /// and skips MultyCompras, while Comprar and Detalles dereference it directly.
    /// </summary>
    [HideInInspector]public Inventario IJ;

	/// <summary>
	/// The entry this button sells; CambiarObjeto replaces it with a new Articulo built from the
	/// given one, so this field never holds the caller's reference.
	/// </summary>
	public Articulo articulo;
	public Text Nombre;
	/// <summary>
	/// Update and Detalles toggle this slot's children by index (1, 2 and 4), so the prefab's child
	/// order must stay fixed.
	/// </summary>
	public Slots Icono;
	public Text Cantidad;
    public Text CantidadComprar;
	public Text Precio;
	public Image IconoPrecio;
	public GameObject BotonComprar;

    /// <summary>
    /// Both panels are set only by AsignarVentanas and are used only by Detalles.
    /// </summary>
    GameObject DatosObjeto;
	GameObject Estatus;


    /// <summary>
    /// Guards the one-time Destroy of the quantity label for purchase types that none of the
    /// branches in Update handle.
    /// </summary>
    private bool DestruirCantidad = true;
    /// <summary>
    /// Read from the slider every frame, then clamped by MultyCompras; Comprar repeats the purchase
    /// this many times.
    /// </summary>
    private int CantidadArticulos = 1;
    private int st = 0;

    /// <summary>
    /// Its value drives CantidadArticulos; Update caps its maxValue by the balance, and Detalles
    /// resets it to 1 and decides whether it is shown.
    /// </summary>
    public Slider CambiarCantidad;

  // Use this for initialization
  void Start ()
  {
	  
  }
  /// <summary>
  /// The "SFX" object's AudioSource, found lazily; ActivarSonido copies only its volume.
  /// </summary>
  AudioSource Comtrol;
  public AudioClip SonidoComprar;
  // Update is called once per frame
  void Update ()
  {
	  // Searched by name every frame until found, so buying before the SFX object exists plays no
	  // sound.
	  if (Comtrol == null && GameObject.Find ("SFX") != null)
      {
		Comtrol = GameObject.Find ("SFX").GetComponent<AudioSource>();
	  }
        // The inventory is looked up each frame until it exists. On the frame it is found, the
        // display code in the else branch is skipped; without it nothing is shown.
        if (IJ == null && GameObject.Find("Inventario") != null)
        {
            IJ = GameObject.Find("Inventario").GetComponent<Inventario>();
        }
        else if (IJ != null)
        {
            if (IJ != null)
            {

                // The cast drops any fraction of the slider value, e.g. 2.7 becomes 2 units.
                CantidadArticulos = (int)CambiarCantidad.value;

                // The chosen count is echoed only while the slider is visible.
                if (CambiarCantidad.gameObject.activeSelf)
                {
                    CantidadComprar.text = CantidadArticulos.ToString();
                }

                // Name and icon depend on what is sold: an inventory item, a pack of AmeshaCoins
                // or a pack of gold.
                switch (articulo.TipoDeCompra)
                {

                    case tipodecompra.Objeto:

                        // articulo.ID indexes DataBase directly and the language enum indexes the
                        // name array, so both must be in range.
                        Nombre.text = IJ.DataBase[articulo.ID].Nombre[(int)Inventario.Instance.Idioma];
                        Icono.ID = articulo.ID;

                        // Item entries keep child 4 of the slot hidden; only the coin pack shows
                        // it.
                        Icono.transform.GetChild(4).gameObject.SetActive(false);

                        switch (articulo.Moneda)
                        {

                            case TipoMoneda.Dinero:

                                // The balance is divided by the unit price and truncated to whole
                                // units. With Dinero 250 and Precio 100 the result is 2, so
                                // maxValue becomes 2; with Dinero 150 it is 1 and the slider is
                                // hidden. Because the test needs the slider to be active, a slider
                                // hidden here stays hidden until Detalles shows it again.
                                if ((int)(DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero / articulo.Precio) > 1 && CambiarCantidad.gameObject.activeSelf)
                                {
                                    CambiarCantidad.maxValue = (int)(DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero / articulo.Precio);
                                }
                                else
                                {
                                    CambiarCantidad.gameObject.SetActive(false);
                                }

                                break;

                            // Same cap as above, measured against the AmeshaCoin balance; articles
                            // priced in real money match neither case and leave the slider
                            // untouched.
                            case TipoMoneda.ZenvavoCoint:

                                if ((int)(DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin / articulo.Precio) > 1 && CambiarCantidad.gameObject.activeSelf)
                                {
                                    CambiarCantidad.maxValue = (int)(DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin / articulo.Precio);
                                }
                                else
                                {
                                    CambiarCantidad.gameObject.SetActive(false);
                                }

                                break;

                        }

                        break;

                    // Coin packs switch off the Slots component and show its Objeto image with the
                    // coin sprite from the Tienda on the inventory object.
                    case tipodecompra.ZenvavoCoin:
                        Nombre.text = "AmechaCoins";

                        Icono.enabled = false;
                        Icono.Objeto.GetComponent<Image>().enabled = true;
                        Icono.Objeto.SetActive(true);

                        Icono.transform.GetChild(2).gameObject.SetActive(false);
                        Icono.transform.GetChild(4).gameObject.SetActive(true);

                        // The sprite is assigned only when it differs, so repeated frames do not
                        // reassign it.
                        if (Icono.Objeto.GetComponent<Image>().sprite != IJ.GetComponent<Tienda>().AmechaCoint)
                        {
                            Icono.Objeto.GetComponent<Image>().sprite = IJ.GetComponent<Tienda>().AmechaCoint;
                        }

                        break;

                    // Gold packs follow the same pattern as coin packs, but hide child 4 and use
                    // the gold sprite.
                    case tipodecompra.Dinero:

                        Icono.enabled = false;
                        Icono.Objeto.GetComponent<Image>().enabled = true;
                        Icono.Objeto.SetActive(true);

                        Icono.transform.GetChild(2).gameObject.SetActive(false);
                        Icono.transform.GetChild(4).gameObject.SetActive(false);

                        Nombre.text = "Oro";

                        if (Icono.Objeto.GetComponent<Image>().sprite != IJ.GetComponent<Tienda>().Dinero)
                        {
                            Icono.Objeto.GetComponent<Image>().sprite = IJ.GetComponent<Tienda>().Dinero;
                        }

                        break;

                }
            }

            // Consumables and materials show the pack amount times the units, e.g. Cantidad 5 with
            // 3 units gives "x15"; any other item type shows an empty label.
            if (articulo.TipoDeCompra == tipodecompra.Objeto)
            {
                if (IJ.DataBase[articulo.ID].Tipo == tipos.Consumible)
                {
                    Cantidad.text = "x" + (articulo.Cantidad * CantidadArticulos);
                }
                else if (IJ.DataBase[articulo.ID].Tipo == tipos.Material)
                {
                    Cantidad.text = "x" + (articulo.Cantidad * CantidadArticulos);
                }
                else
                {
                    Cantidad.text = string.Empty;
                }
            }
            else if (articulo.TipoDeCompra == tipodecompra.Dinero)
            {
                // The units here are the slider value read this frame, before MultyCompras forces
                // them back to 1 for non-item purchases.
                Cantidad.text = "x" + (articulo.Cantidad * CantidadArticulos).ToString();
            }
            else if (articulo.TipoDeCompra == tipodecompra.ZenvavoCoin)
            {
                // Coin packs always show the single pack amount and make sure child 1 of the slot
                // is visible.
                Cantidad.text = "x" + articulo.Cantidad.ToString();

                if (Icono.transform.GetChild(1).transform.gameObject.activeSelf == false)
                {
                    Icono.transform.GetChild(1).transform.gameObject.SetActive(true);
                }
            }
            else
            {
                // Any other purchase type loses its quantity label for good; the flag keeps
                // Destroy from being called again on later frames.
                if (DestruirCantidad)
                {
                    Destroy(Cantidad.gameObject);
                    DestruirCantidad = false;
                }
            }
        }

        // Runs after the display code on every frame once the inventory exists, including the
        // frame on which it is first found.
        if (IJ != null)
            MultyCompras();
  }

    /// <summary>
    /// Clamps CantidadArticulos and writes the price label. Below 1 becomes 1; otherwise, if the
    /// total cost exceeds the balance in the article's currency, the units drop to the balance
    /// divided by the price and truncated. Example: AmeshaCoin 350, Precio 100, 5 units requested:
    /// 500 &gt; 350, so units become 3 and the label shows 300. Only the field changes, not the
    /// slider, so the same clamp runs again on the next frame.
    /// </summary>
    void MultyCompras()
    {

        if (CantidadArticulos < 1)
        {
            CantidadArticulos = 1;
        }
        else if (CantidadArticulos * articulo.Precio > DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin && articulo.Moneda == TipoMoneda.ZenvavoCoint)
        {
            // When the balance covers at most one unit, the count is set to 1 even if that unit is
            // unaffordable; Comprar's own balance check then decides.
            if (DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin / articulo.Precio > 1)
            {
                CantidadArticulos = (int)(DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin / articulo.Precio);
            }
            else
            {
                CantidadArticulos = 1;
            }
        }
        else if (CantidadArticulos * articulo.Precio > DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero && articulo.Moneda == TipoMoneda.Dinero)
        {
            if (DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero / articulo.Precio > 1)
            {
                CantidadArticulos = (int)(DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero / articulo.Precio);
            }
            else
            {
                CantidadArticulos = 1;
            }
        }
        // Pieza items are limited to one unit per purchase; other items show the unit price times
        // the units.
        if (articulo.TipoDeCompra == tipodecompra.Objeto)
        {
            if (IJ.DataBase[articulo.ID].Tipo == tipos.Pieza && CantidadArticulos > 1)
            {

                CantidadArticulos = 1;

                Precio.text = (articulo.Precio * CantidadArticulos).ToString();
            }
            else
            {

                Precio.text = (articulo.Precio * CantidadArticulos).ToString();
            }
        }
        else
        {

            // Non-item packs always show the single price and buy exactly one unit.
            Precio.text = (articulo.Precio).ToString();

            CantidadArticulos = 1;
        }
    }

    /// <summary>
    /// Buy action. For articles not priced in real money it repeats a single-unit purchase
    /// CantidadArticulos times, checking the balance again on every pass. Example: 3 units, Dinero
    /// 250, Precio 100: two passes succeed and debit 200, and the third shows notice 3. It saves
    /// after each success and once more after the loop.
    /// </summary>
    public void Comprar()
  {

        if (articulo.Moneda != TipoMoneda.DineroReal)
        {

            for (int Ciclo = 0; Ciclo < CantidadArticulos; Ciclo++)
            {
                switch (articulo.Moneda)
                {

                    case TipoMoneda.Dinero:

                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero >= articulo.Precio)
                        {
                            // The price is debited before the item is added and saved, and it is
                            // truncated to int for the debit.
                            DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(-(int)articulo.Precio, 189007);
                            IJ.AgregarObjeto(articulo.ID, articulo.Cantidad, 189007);
                            ActivarSonido();
                            IJ.Guardar();
                        }
                        else
                        {
                            // Notice 3 is raised when gold is short and notice 4 when AmeshaCoins
                            // are short, once for each failed pass.
                            IJ.Avisos.IniciarAvisos(3);
                        }
                        break;
                    case TipoMoneda.ZenvavoCoint:
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin >= articulo.Precio)
                        {
                            DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(-(int)articulo.Precio, 189007);
                            IJ.AgregarObjeto(articulo.ID, articulo.Cantidad, 189007);
                            ActivarSonido();
                            IJ.Guardar();
                        }
                        else
                        {
                            IJ.Avisos.IniciarAvisos(4);
                        }

                        break;
                    case TipoMoneda.DineroReal:

                        Tienda.Instance.ComprarConDineroReal(articulo, "189007");

                        break;
                }
            }

            IJ.Guardar();
        }
        else
        {

          // Articles priced in real money reach this branch. It runs no loop, so each press makes
          // a single call to Tienda.Instance.ComprarConDineroReal whatever the slider shows.
          switch(articulo.Moneda)
          {
                case TipoMoneda.Dinero:
                    if (DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero >= articulo.Precio)
                    {
                        DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(-(int)articulo.Precio, 189007);
                        IJ.AgregarObjeto(articulo.ID, articulo.Cantidad, 189007);
                        ActivarSonido();
                        IJ.Guardar();
                    }
                    else
                    {
                        IJ.Avisos.IniciarAvisos(3);
                    }


                    break;
              case TipoMoneda.ZenvavoCoint:
                    if (DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin >= articulo.Precio)
                    {
                        DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(-(int)articulo.Precio, 189007);
                        IJ.AgregarObjeto(articulo.ID, articulo.Cantidad, 189007);
                        ActivarSonido();
                        IJ.Guardar();
                    }
                    else
                    {
                        IJ.Avisos.IniciarAvisos(4);
                    }

                    break;
                case TipoMoneda.DineroReal:

                    Tienda.Instance.ComprarConDineroReal(articulo, "189007");

                    break;
            }

            IJ.Guardar();
        }
	}


	/// <summary>
	/// Each call adds a new AudioSource to this object and destroys it when the clip ends, so
	/// sounds from several units in one purchase can overlap; nothing plays until the SFX source
	/// has been found.
	/// </summary>
	void ActivarSonido(){
		if (Comtrol != null && SonidoComprar != null) {
			AudioSource Sonido = this.gameObject.AddComponent<AudioSource> ();
			Sonido.volume = Comtrol.volume;
			Sonido.clip = SonidoComprar;
			Sonido.Play ();
			Destroy (Sonido, Sonido.clip.length);
		}
	}

	/// <summary>
	/// Stores the shared description and stats panels that Detalles fills; it must be called before
	/// Detalles.
	/// </summary>
	public void AsignarVentanas(GameObject datosObjeto, GameObject estatus){
		DatosObjeto = datosObjeto; 
        Estatus = estatus;
	}

	public void CambiarObjeto(Articulo Actual){
		articulo = new Articulo (Actual);
	}

	/// <summary>
	/// Selection handler. It assumes every child of the Tienda's VentanaTienda has a BotonTienda:
	/// it resets each one's slider to 1 and hides its slider and buy button, including this entry's
	/// own if it is one of those children, before showing this entry's controls again.
	/// </summary>
	public void Detalles(){

        // Stays -1 unless the article is a Pieza, in which case it holds that piece's slot for
        // looking up the equipped item.
        int Objetivo = -1;

        for (int Ciclo = 0; Ciclo < IJ.GetComponent<Tienda>().VentanaTienda.transform.childCount; Ciclo++)
        {
            IJ.GetComponent<Tienda>().VentanaTienda.transform.GetChild(Ciclo).gameObject.GetComponent<BotonTienda>().CambiarCantidad.value = 1;
            if (IJ.GetComponent<Tienda>().VentanaTienda.transform.GetChild(Ciclo).gameObject.GetComponent<BotonTienda>().CambiarCantidad.gameObject.activeSelf)
            {
                IJ.GetComponent<Tienda>().VentanaTienda.transform.GetChild(Ciclo).gameObject.GetComponent<BotonTienda>().CambiarCantidad.gameObject.SetActive(false);
            }

            if (IJ.GetComponent<Tienda>().VentanaTienda.transform.GetChild(Ciclo).gameObject.GetComponent<BotonTienda>().BotonComprar.activeSelf)
            {
                IJ.GetComponent<Tienda>().VentanaTienda.transform.GetChild(Ciclo).gameObject.GetComponent<BotonTienda>().BotonComprar.SetActive(false);
            }
        }

        if (!BotonComprar.activeSelf)
        {
            BotonComprar.SetActive(true);
        }

        // Starts the selection at one unit, which Update reads on the next frame.
        CambiarCantidad.value = 1;

        switch (articulo.TipoDeCompra)
        {
            case tipodecompra.Objeto:

                // Runs after the loop above has hidden the slider, so the condition below decides
                // on its own whether the slider is shown.
                if (!CambiarCantidad.gameObject.activeSelf)
                {

                    // The slider only appears for items the balance of their currency pays for
                    // more than once, that are not sold for real money, and that are not Equipables.
                    if ((int)((articulo.Moneda == TipoMoneda.ZenvavoCoint ? DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin : DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero) / articulo.Precio) > 1 && articulo.Moneda != TipoMoneda.DineroReal && IJ.DataBase[articulo.ID].Tipo != tipos.Pieza)
                    {
                        CambiarCantidad.gameObject.SetActive(true);
                    }


                }



                // An ID of -1 or lower leaves both panels as they were.
                if (articulo.ID >-1)
                {

                    // The description comes from the same language-indexed arrays as the name.
                    DatosObjeto.transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Descripcion[(int)Inventario.Instance.Idioma];

                    if (DatosObjeto.activeSelf == false)
                    {
                        DatosObjeto.SetActive(true);
                    }

                    // Each Estatus child is one stat row: its child 0 shows the article's value,
                    // and child 0 of its child 1 shows the value of the item currently equipped in
                    // the same slot, fetched through IJ.DatosObjetos(Objetivo, tipos.Equipados).
                    if (IJ.DataBase[articulo.ID].Tipo == tipos.Pieza)
                    {

                        Objetivo = (int)IJ.DataBase[articulo.ID].Pieza;

                        if (Estatus.activeSelf == false)
                        {
                            Estatus.SetActive(true);
                        }

                        Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Movimientos.ToString();
                        Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(Objetivo, tipos.Equipados).Movimientos.ToString();

                        // For every stat, the larger value is coloured green and the smaller red,
                        // and equal values are white, whichever direction is better for that stat.
                        // Example: Movimientos 5 against an equipped 3 turns the article green and
                        // the equipped red.
                        if (IJ.DataBase[articulo.ID].Movimientos > IJ.DatosObjetos(Objetivo, tipos.Equipados).Movimientos)
                        {

                            Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Movimientos < IJ.DatosObjetos(Objetivo, tipos.Equipados).Movimientos)
                        {
                            Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Movimientos == IJ.DatosObjetos(Objetivo, tipos.Equipados).Movimientos)
                        {
                            Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }


                        // Tiempo is shown with an "s" suffix on both sides.
                        Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Tiempo.ToString() + "s";
                        Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(Objetivo, tipos.Equipados).Tiempo.ToString() + "s";


                        if (IJ.DataBase[articulo.ID].Tiempo > IJ.DatosObjetos(Objetivo, tipos.Equipados).Tiempo)
                        {

                            Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Tiempo < IJ.DatosObjetos(Objetivo, tipos.Equipados).Tiempo)
                        {
                            Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Tiempo == IJ.DatosObjetos(Objetivo, tipos.Equipados).Tiempo)
                        {
                            Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }


                        // Espera is shown with a leading "-" and an "s" suffix; the colours still
                        // compare the raw values.
                        Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text =  "-"+ IJ.DataBase[articulo.ID].Espera.ToString()+"s";
                        Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text =  "-" + IJ.DatosObjetos(Objetivo, tipos.Equipados).Espera.ToString()+"s";

                        if (IJ.DataBase[articulo.ID].Espera > IJ.DatosObjetos(Objetivo, tipos.Equipados).Espera)
                        {

                            Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Espera < IJ.DatosObjetos(Objetivo, tipos.Equipados).Espera)
                        {
                            Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Espera == IJ.DatosObjetos(Objetivo, tipos.Equipados).Espera)
                        {
                            Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }




                        // Gravedad is shown times 1000 and truncated, e.g. 0.0125 shows as 12. The
                        // colours compare the unscaled values, so 0.0125 and 0.0121 both show 12
                        // but are coloured green and red.
                        Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DataBase[articulo.ID].Gravedad * 1000)).ToString();
                        Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DatosObjetos(Objetivo, tipos.Equipados).Gravedad * 1000)).ToString();

                        if (IJ.DataBase[articulo.ID].Gravedad > IJ.DatosObjetos(Objetivo, tipos.Equipados).Gravedad)
                        {

                            Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Gravedad < IJ.DatosObjetos(Objetivo, tipos.Equipados).Gravedad)
                        {
                            Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Gravedad == IJ.DatosObjetos(Objetivo, tipos.Equipados).Gravedad)
                        {
                            Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }


                        Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Consumo.ToString();
                        Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(Objetivo, tipos.Equipados).Consumo.ToString();

                        if (IJ.DataBase[articulo.ID].Consumo > IJ.DatosObjetos(Objetivo, tipos.Equipados).Consumo)
                        {

                            Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Consumo < IJ.DatosObjetos(Objetivo, tipos.Equipados).Consumo)
                        {
                            Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Consumo == IJ.DatosObjetos(Objetivo, tipos.Equipados).Consumo)
                        {
                            Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }


                        Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Energia.ToString();
                        Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(Objetivo, tipos.Equipados).Energia.ToString();

                        if (IJ.DataBase[articulo.ID].Energia > IJ.DatosObjetos(Objetivo, tipos.Equipados).Energia)
                        {

                            Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Energia < IJ.DatosObjetos(Objetivo, tipos.Equipados).Energia)
                        {
                            Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Energia == IJ.DatosObjetos(Objetivo, tipos.Equipados).Energia)
                        {
                            Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }




                        // Recarga is shown with a " X s" suffix.
                        Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[articulo.ID].Recarga.ToString() + " X s";
                        Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(Objetivo, tipos.Equipados).Recarga.ToString()+" X s";

                        if (IJ.DataBase[articulo.ID].Recarga > IJ.DatosObjetos(Objetivo, tipos.Equipados).Recarga)
                        {

                            Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.green;

                        }
                        else if (IJ.DataBase[articulo.ID].Recarga < IJ.DatosObjetos(Objetivo, tipos.Equipados).Recarga)
                        {
                            Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
                            Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        }
                        else if (IJ.DataBase[articulo.ID].Recarga == IJ.DatosObjetos(Objetivo, tipos.Equipados).Recarga)
                        {
                            Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        }



                    }
                    else
                    {
                        // Items that are not a Pieza have no stats to compare, so the panel is
                        // hidden.
                        if (Estatus.activeSelf)
                        {
                            Estatus.SetActive(false);
                        }
                    }

                }
                break;

            // Coin packs show only a fixed Spanish sentence built with the pack amount and hide
            // the stats panel; the slider stays hidden because the reset loop turned it off.
            case tipodecompra.ZenvavoCoin:

                if (DatosObjeto.activeSelf == false)
                {
                    DatosObjeto.SetActive(true);
                }

                if (Estatus.activeSelf)
                {
                    Estatus.SetActive(false);
                }

                DatosObjeto.transform.GetChild(0).GetComponent<Text>().text = "Paquete que contiene " + articulo.Cantidad + " ameshacoins para comprar en la tienda de caramelos";
                break;

            // Gold packs show the same kind of text with the gold amount and also hide the stats
            // panel.
            case tipodecompra.Dinero:

                if (DatosObjeto.activeSelf == false)
                {
                    DatosObjeto.SetActive(true);
                }

                if (Estatus.activeSelf)
                {
                    Estatus.SetActive(false);
                }

                DatosObjeto.transform.GetChild(0).GetComponent<Text>().text = "Paquete que contiene " + articulo.Cantidad + " oro para comprar en la tienda de caramelos";
                break;
        }
    }

        
}
