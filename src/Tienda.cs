using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The shop, on the Inventario object: one BotonTienda per article in VentanaTienda, buying with
/// gold or premium through BotonTienda, and with real money through UnityEngine.Purchasing.
/// </summary>
public class Tienda : MonoBehaviour, IStoreListener
{
	public static Tienda Instance;
	public GameObject TiendaUI;
	/// <summary>Parent of the BotonTienda entries.</summary>
	public GameObject VentanaTienda;
	public GameObject BotonTiendaPrefab;
	/// <summary>The detail windows each BotonTienda gets through AsignarVentanas.</summary>
	public GameObject DatosObjeto;
	public GameObject Estatus;
	public Sprite Dinero;
	public Sprite AmechaCoint;
	public Sprite Vidas;
	public Articulo[] Articulos;

	IStoreController Controlador;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	/// <summary>Registers every real-money article with the store by its product id.</summary>
	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (Articulo a in Articulos)
		{
			if (a.Moneda == TipoMoneda.DineroReal)
			{
				builder.AddProduct(a.IdProducto, (ProductType)(int)a.TipoDineroReal);
			}
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public void AbrirTienda()
	{
		if (DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		TiendaUI.SetActive(true);
		for (int i = 0; i < Articulos.Length; i++)
		{
			GameObject Boton = Instantiate(BotonTiendaPrefab);
			Boton.transform.SetParent(VentanaTienda.transform);
			Boton.transform.localScale = new Vector3(1, 1, 1);
			Boton.GetComponent<BotonTienda>().CambiarObjeto(Articulos[i]);
			Boton.GetComponent<BotonTienda>().AsignarVentanas(DatosObjeto, Estatus);
		}
	}

	public void CerrarTienda()
	{
		for (int i = VentanaTienda.transform.childCount - 1; i > -1; i--)
		{
			Destroy(VentanaTienda.transform.GetChild(i).gameObject);
		}
		if (DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		TiendaUI.SetActive(false);
	}

	/// <summary>Asks the store for the article's product; the store answers through ProcessPurchase or OnPurchaseFailed.</summary>
	public void ComprarConDineroReal(Articulo articulo, string clave)
	{
		if (clave != "189007")
		{
			return;
		}
		Controlador.InitiatePurchase(articulo.IdProducto);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Controlador = controller;
	}

	/// <summary>A paid purchase grants its article and counts in Progress.Compras.</summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		foreach (Articulo a in Articulos)
		{
			if (a.Moneda != TipoMoneda.DineroReal || a.IdProducto != e.purchasedProduct.definition.id)
			{
				continue;
			}
			switch (a.TipoDeCompra)
			{
				case tipodecompra.Objeto:
					Inventario.Instance.AgregarObjeto(a.ID, a.Cantidad, 189007);
					break;
				case tipodecompra.ZenvavoCoin:
					DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(a.Cantidad, 189007);
					break;
				case tipodecompra.Dinero:
					DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(a.Cantidad, 189007);
					break;
			}
			DataManager.GameLogic.GoogleManager.Instance.Progress.Compras++;
			Inventario.Instance.Guardar();
			break;
		}
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>Nothing is granted; the player is told with notice 5.</summary>
	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		Inventario.Instance.Avisos.IniciarAvisos(5);
	}
}
