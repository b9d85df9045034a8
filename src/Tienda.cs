using System;
using UnityEngine;

/// <summary>
/// The shop, on the Inventario object: one BotonTienda per article in VentanaTienda, buying with
/// gold or premium through BotonTienda, and with real money through UnityEngine.Purchasing.
/// </summary>
public class Tienda : MonoBehaviour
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

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void AbrirTienda()
	{
		throw new NotImplementedException("issue 6: Menu jobs: map, level menu, backpack, shop, factory, mail, events, dialogues, avatar, sound, rating and quit");
	}

	public void CerrarTienda()
	{
		throw new NotImplementedException("issue 6: Menu jobs: map, level menu, backpack, shop, factory, mail, events, dialogues, avatar, sound, rating and quit");
	}

	public void ComprarConDineroReal(Articulo articulo, string clave)
	{
		throw new NotImplementedException("issue 6: Menu jobs: map, level menu, backpack, shop, factory, mail, events, dialogues, avatar, sound, rating and quit");
	}
}
