/*
 * An inventory slot in the UI. Each frame it reads its item from the shared inventory by slot ID
 * and category. It shows the item's icon, its stack count and a highlight colored by quality, and
 * it deletes stackable items whose count has fallen to zero. Detalles fills a shared details
 * panel; for pieces it compares each stat with the item equipped in the same position. The drag
 * handlers lift the icon out of its slot while dragging and put it back at the end, and the drop
 * handler asks the inventory to swap items or to return an equipped item to a free space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Slots : MonoBehaviour,  IBeginDragHandler ,IDragHandler, IEndDragHandler, IDropHandler
{
	/// <summary>
	/// Category passed to every inventory lookup; DBItem slots show catalog entries, are never
	/// dragged and ignore drops.
	/// </summary>
	public tipos Tipo;
	/// <summary>
	/// Index inside the category; -1 marks a slot that shows nothing.
	/// </summary>
	public int ID = -1;
	/// <summary>
	/// Copy refreshed in Update; EfectoCalidad, Detalles, Datos and the drag handlers read this
	/// cached value, not a fresh lookup.
	/// </summary>
	public Item item;
	/// <summary>
	/// Icon object; it needs an Image, a RectTransform and a CanvasGroup, and its first child must
	/// hold the count Text.
	/// </summary>
	public GameObject Objeto;
	/// <summary>
	/// Taken from the singleton in Start and found again by name in Update if it is lost.
	/// </summary>
	public Inventario IJ;
	/// <summary>
	/// When false, all four drag and drop handlers do nothing.
	/// </summary>
	public bool Drag = true;

	/// <summary>
	/// Parent of the icon saved when a drag begins, so that OnEndDrag can put the icon back.
	/// </summary>
	Transform Original = null;
	/// <summary>
	/// Icon width and height saved at drag start and written back as sizeDelta when the drag ends.
	/// </summary>
	Vector2 Tamaño;
	/// <summary>
	/// Distance from the icon's position to the pointer at drag start, so the icon keeps the same
	/// grab point as it follows the pointer.
	/// </summary>
	Vector2 Offset;
	public bool AnimarCalidad;
	public Image Estrella;
	/// <summary>
	/// Shared panels cached in Start; Detalles uses DatosObjeto and Estatus without a null check,
	/// so Start must run first.
	/// </summary>
	GameObject DatosObjeto;
	GameObject Estatus;
	GameObject ConsumibleEstatus;

	/// <summary>
	/// Only the GameObject of this Animator is used here, as the quality highlight: it is switched
	/// on or off and its Image is recolored.
	/// </summary>
	public Animator AC;

	void Start()
	{
		IJ = Inventario.Instance;
		DatosObjeto = Inventario.Instance.DatosObjeto;
		Estatus = Inventario.Instance.ObjetoEstatus;
		ConsumibleEstatus = Inventario.Instance.ConsumibleEstatus;
	}
	void Update()
	{
		//Llamados al Inventario.
		if (GameObject.Find("Inventario") != null && IJ == null)
		{
			// If no object named Inventario is found, the next branch returns, so neither the icon
			// nor the quality highlight is refreshed that frame.
			IJ = GameObject.Find("Inventario").GetComponent<Inventario>();
		}
		else if (GameObject.Find("Inventario") == null)
		{
			return;

		}
		// Runs before item is refreshed below, so the highlight follows the item read on the
		// previous frame.
		EfectoCalidad();


		//Cargar iconos y mostrar cantidad.
		if (Tipo != tipos.DBItem && ID > -1)
		{
			// The item's own ID, not the slot ID, decides whether the icon is shown, because the
			// slot index can point at an empty entry.
			item = IJ.DatosObjetos(ID, Tipo);

			//Activar objeto.
			if (item.ID > -1)
			{
				Objeto.SetActive(true);
			}
			else
			{
				Objeto.SetActive(false);
			}

			if (Objeto.activeSelf && item.ID > -1)
			{
				// ItemIcons and Cantidad are indexed by item ID, so both must have an entry for
				// every ID that can appear.
				Objeto.GetComponent<Image>().sprite = IJ.ItemIcons[item.ID];
				//Cantidad y dejarlo vacío si hay menos de uno.
				if (item.Acomular && IJ.Cantidad[item.ID] > 1)
				{
					// A number is shown only for stackable items with more than one unit: a stack
					// of 3 shows "3", and a stack of 1 shows nothing.
					Objeto.transform.GetChild(0).GetComponent<Text>().text = IJ.Cantidad[item.ID].ToString();
				}
				else
				{
					Objeto.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
					// A stackable item whose count is zero or less is deleted by slot ID, category
					// and piece. The deletion happens during the display refresh.
					if (IJ.Cantidad[item.ID] <= 0 && item.ID > -1 && item.Acomular)
					{//Condición para borrar el objeto por cantidad menor a cero.
						IJ.BorrarObjeto(ID, Tipo, item.Pieza);
					}
				}
			}
		}
		else if (Tipo == tipos.DBItem && ID > -1)
		{
			// Catalog slots show the entry's icon with no count, and they are hidden only when ID
			// drops below zero.
			if (!Objeto.activeSelf) { Objeto.SetActive(true); }
			item = IJ.DatosObjetos(ID, Tipo);
			Objeto.GetComponent<Image>().sprite = IJ.ItemIcons[item.ID];
		}
		else if (Tipo == tipos.DBItem && ID < 0 && Objeto.activeSelf)
		{
			Objeto.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the highlight when Calidad is above zero and hides it otherwise. Quality 1 is green, 2
	/// cyan and 3 blue; any other value keeps the last color. Nothing happens while the icon is
	/// hidden or when AC is not set.
	/// </summary>
	void EfectoCalidad()
	{
		if (Objeto.activeSelf && AC != null)
		{
			if (item.Calidad > 0 && !AC.gameObject.activeSelf)
			{
				AC.gameObject.SetActive(true);


			}
			else if (item.Calidad <= 0 && AC.gameObject.activeSelf) { AC.gameObject.SetActive(false); }

			switch (item.Calidad)
			{
				case 1:
					// The color is compared before it is assigned, so the Image is written only
					// when the quality changes.
					if (AC.gameObject.GetComponent<Image>().color != Color.green)
					{ AC.gameObject.GetComponent<Image>().color = Color.green; }
					break;
				case 2:
					if (AC.gameObject.GetComponent<Image>().color != Color.cyan)
					{ AC.gameObject.GetComponent<Image>().color = Color.cyan; }
					break;
				case 3:
					if (AC.gameObject.GetComponent<Image>().color != Color.blue)
					{ AC.gameObject.GetComponent<Image>().color = Color.blue; }
					break;
			}
		}

	}


	/// <summary>
	/// Fills DatosObjeto from the cached item. Child 0 gets the description and child 1 the name,
	/// each indexed by the current language. An empty slot only hides the panel.
	/// </summary>
	public void Detalles()
	{
		//Mostrar datos del objeto.
		int IndicePieza = -1;
		if (item.ID < 0)
		{
			if (DatosObjeto.activeSelf)
			{
				DatosObjeto.SetActive(false);

			}
			return;
		}
		if (item.ID > -1)
		{
			DatosObjeto.transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[item.ID].Descripcion[((int)Inventario.Instance.Idioma)];
			DatosObjeto.transform.GetChild(1).GetComponent<Text>().text = IJ.DataBase[item.ID].Nombre[((int)Inventario.Instance.Idioma)];
			// The name color follows the database quality (0 white, 1 green, 2 cyan, 3 blue); any
			// other value keeps the previous color.
			switch (IJ.DataBase[item.ID].Calidad)
			{
				case 0:
					DatosObjeto.transform.GetChild(1).GetComponent<Text>().color = Color.white;
					break;
				case 1:
					DatosObjeto.transform.GetChild(1).GetComponent<Text>().color = Color.green;
					break;
				case 2:
					DatosObjeto.transform.GetChild(1).GetComponent<Text>().color = Color.cyan;
					break;
				case 3:
					DatosObjeto.transform.GetChild(1).GetComponent<Text>().color = Color.blue;
					break;
			}
			if (!DatosObjeto.activeSelf) { DatosObjeto.SetActive(true); }
			if (IJ.DataBase[item.ID].Tipo == tipos.Pieza)
			{
				// The piece kind, cast to int, is the index of the equipped item used for
				// comparison, so the item is compared with whatever is equipped in the same
				// position.
				IndicePieza = (int)IJ.DataBase[item.ID].Pieza;
				if (!Estatus.activeSelf)
				{ Estatus.SetActive(true); }
				if (ConsumibleEstatus.activeSelf)
				{ ConsumibleEstatus.SetActive(false); }
				// Estatus rows 0 to 6 follow one pattern. Child 0 shows this item's value, and the
				// first child of child 1 shows the equipped value. If this item's value is larger,
				// it turns green and the equipped value red; if smaller, the reverse; if equal,
				// both are white. For example, Movimientos 5 against an equipped 3 shows 5 in
				// green and 3 in red.
				Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = (IJ.DataBase[item.ID].Movimientos).ToString();
				Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Movimientos).ToString();
				if (IJ.DataBase[item.ID].Movimientos > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Movimientos)
				{
					Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Movimientos < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Movimientos)
				{
					Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Movimientos == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Movimientos)
				{
					Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				// The "s" suffix is added to both values; the color rule is the same as for
				// Movimientos.
				Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DataBase[item.ID].Tiempo).ToString() + "s";
				Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Tiempo) + "s";
				if (IJ.DataBase[item.ID].Tiempo > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Tiempo)
				{
					Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Tiempo < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Tiempo)
				{
					Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Tiempo == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Tiempo)
				{
					Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				// Espera is shown with a leading minus sign and an "s", but the colors compare the
				// raw values, so the larger number still turns green.
				Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = ("-" + (IJ.DataBase[item.ID].Espera).ToString() + "s");
				Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = ("-" + (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Espera) + "s");
				if (IJ.DataBase[item.ID].Espera > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Espera)
				{
					Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Espera < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Espera)
				{
					Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Espera == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Espera)
				{
					Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				// Gravedad is multiplied by 1000 and truncated to an int, so 0.0125 shows as 12.
				// The colors compare the unscaled values, so two numbers that look the same can
				// still show different colors.
				Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DataBase[item.ID].Gravedad * 1000)).ToString();
				Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DatosObjetos(IndicePieza, tipos.Equipados).Gravedad * 1000)).ToString();
				if (IJ.DataBase[item.ID].Gravedad > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Gravedad)
				{
					Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Gravedad < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Gravedad)
				{
					Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Gravedad == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Gravedad)
				{
					Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = (IJ.DataBase[item.ID].Consumo).ToString();
				Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Consumo).ToString();
				if (IJ.DataBase[item.ID].Consumo > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Consumo)
				{
					Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Consumo < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Consumo)
				{
					Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Consumo == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Consumo)
				{
					Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = (IJ.DataBase[item.ID].Energia).ToString();
				Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Energia).ToString();
				if (IJ.DataBase[item.ID].Energia > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Energia)
				{
					Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Energia < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Energia)
				{
					Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Energia == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Energia)
				{
					Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
				// Recarga gets a " X s" suffix; the comparison pattern is unchanged.
				Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = (IJ.DataBase[item.ID].Recarga).ToString() + " X s";
				Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = (IJ.DatosObjetos(IndicePieza, tipos.Equipados).Recarga).ToString() + " X s";
				if (IJ.DataBase[item.ID].Recarga > IJ.DatosObjetos(IndicePieza, tipos.Equipados).Recarga)
				{
					Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}
				else if (IJ.DataBase[item.ID].Recarga < IJ.DatosObjetos(IndicePieza, tipos.Equipados).Recarga)
				{
					Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
				else if (IJ.DataBase[item.ID].Recarga == IJ.DatosObjetos(IndicePieza, tipos.Equipados).Recarga)
				{
					Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.white;
				}
			}
			else
			{
				// Every item that is not a piece hides the stat comparison; only consumables show
				// the second panel.
				if (Estatus.activeSelf)
				{ Estatus.SetActive(false); }

				if (IJ.DataBase[item.ID].Tipo == tipos.Consumible)
				{
					if (!Inventario.Instance.ConsumibleEstatus.activeSelf)
					{ Inventario.Instance.ConsumibleEstatus.SetActive(true); }
					// The value shown is this item's Espera minus the player's current
					// Estatus.Espera. A positive difference is shown with a localized word for
					// seconds; zero or less shows a localized word for instant.
					if (Inventario.Instance.DataBase[item.ID].Espera - Inventario.Instance.Estatus.Espera > 0)
					{
						// The language is cast to an index into five strings, so it must stay
						// between 0 and 4.
						string[] Segundos = { "Segundos", "Seconds", "Secondes", "Sekunden", "Secondi" };
						Inventario.Instance.ConsumibleEstatus.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = (Inventario.Instance.DataBase[item.ID].Espera - Inventario.Instance.Estatus.Espera).ToString() + " " + Segundos[((int)Inventario.Instance.Idioma)];
					}
					else {
						string[] Instantáneo = { "Instantáneo", "Instant", "Instant", "Augenblick", "Istante" };
						Inventario.Instance.ConsumibleEstatus.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = Instantáneo[((int)Inventario.Instance.Idioma)];
					}
					// The same subtraction is done for Consumo: a positive difference is shown as
					// a number, and otherwise the fixed text "50" is shown.
					if (Inventario.Instance.DataBase[item.ID].Consumo - Inventario.Instance.Estatus.Consumo > 0)
					{
						Inventario.Instance.ConsumibleEstatus.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = (Inventario.Instance.DataBase[item.ID].Consumo - Inventario.Instance.Estatus.Consumo).ToString();
					}
					else
					{
						Inventario.Instance.ConsumibleEstatus.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";
					}
				}
				else
				{
					// Items of other types hide both stat panels but keep the name and description
					// visible.
					if (Inventario.Instance.ConsumibleEstatus.activeSelf)
					{ Inventario.Instance.ConsumibleEstatus.SetActive(false); }
				}
			}
		}

	}
	/// <summary>
	/// Returns the copy refreshed on the last Update, which may be one frame old.
	/// </summary>
	public Item Datos()
	{
		return item;
	}
	public void SeleccionarIDFabrica()
	{

		// Passes the slot ID to the object named Fabrica, then deactivates the object three levels
		// above this slot.
		GameObject.Find("Fabrica").GetComponent<Fabrica>().SeleccionarObjeto(ID);
		transform.parent.parent.parent.gameObject.SetActive(false);
	}

	//Arrastrar y soltar objetos
	public void OnBeginDrag(PointerEventData eventData)
	{
		// Starting a drag hides the details panel. Only a slot that is not DBItem, holds an item
		// and has a visible icon can move its icon.
		if (Drag)
		{
			if (DatosObjeto != null)
			{
				if (DatosObjeto.activeSelf)
				{ DatosObjeto.SetActive(false); }
			}
			if (Tipo != tipos.DBItem && item.ID > -1)
			{ //Condiciones para no arrastrar espacios vacíos ni el DB
				if (Objeto.activeSelf)
				{//Si el objeto no tiene asignado un icono, no se puede mover.

					Offset = eventData.position - new Vector2(Objeto.transform.position.x, Objeto.transform.position.y);

					// The parent and size are saved before reparenting, because OnEndDrag needs
					// both to undo the move.
					Original = Objeto.transform.parent;
					Tamaño = new Vector2(Objeto.GetComponent<RectTransform>().rect.width, Objeto.GetComponent<RectTransform>().rect.height);

					// The icon is moved under the object four levels up. SetParent places it as
					// the last child, so in Unity UI it is drawn after its former neighbours while
					// it follows the pointer.
					Objeto.transform.SetParent(Objeto.transform.parent.parent.parent.parent);

					Objeto.transform.position = eventData.position - Offset;

				}
			}
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (Drag)
		{
			if (Tipo != tipos.DBItem && item.ID > -1)
			{//Condiciones para no arrastrar espacios vacíos ni el DB
				if (Objeto.activeSelf)
				{//Si el objeto no tiene asignado un icono, no se puede mover.
					Objeto.transform.position = eventData.position - Offset;
					// Raycasts are switched off so the slot under the pointer, and not the dragged
					// icon, receives OnDrop.
					Objeto.GetComponent<CanvasGroup>().blocksRaycasts = false;
				}
			}
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (Drag)
		{
			if (Tipo != tipos.DBItem && item.ID > -1)
			{ //Condiciones para no arrastrar espacios vacíos ni el DB
				if (Objeto.activeSelf)
				{//Si el objeto no tiene asignado un icono, no se puede mover.

					// The icon goes back to its saved parent and is snapped to that parent's
					// position. Its size is reset to the width and height saved at drag start, and
					// raycasts are enabled again.
					Objeto.transform.SetParent(Original);

					Objeto.transform.position = Original.transform.position;

					Objeto.GetComponent<RectTransform>().sizeDelta = Tamaño;
					Objeto.GetComponent<CanvasGroup>().blocksRaycasts = true;
				}
			}
		}
	}

	public void OnDrop(PointerEventData eventData)
	{//Identificar cuando existe el objeto anterior que se está arrastrando.
		// Drops onto DBItem slots are ignored.
		if (Drag)
		{
			if (Tipo != tipos.DBItem)
			{
				// pointerDrag is the object where the drag started. Only the source slot's
				// category is passed to the swap, so the target's category is not part of the
				// call.
				if (eventData.pointerDrag.GetComponent<Slots>() != null)
				{
					Slots Slot = eventData.pointerDrag.GetComponent<Slots>();

					IJ.IntercambiarObjeto(Slot.item, Slot.ID, this.item, ID, Slot.Tipo);
				}
				else if (eventData.pointerDrag.GetComponent<Equipados>() != null)
				{
					Equipados Equipado = eventData.pointerDrag.GetComponent<Equipados>();
					// An equipped item dropped here goes to the first free space returned by
					// ComprobarEspacio, which is not necessarily this slot. If the result is below
					// zero, nothing happens.
					int Espacio = IJ.ComprobarEspacio();
					if (Espacio > -1)
					{
						// The copy is made before the equipped entry is deleted, because both
						// calls read the equipped data. The status is then updated and the
						// inventory saved.
						IJ.RecuperarEquipo(Espacio, new Item(IJ.DatosObjetos(Equipado.ID, tipos.Equipados)));
						IJ.BorrarObjeto(Equipado.ID, tipos.Equipados, IJ.DatosObjetos(Equipado.ID, tipos.Equipados).Pieza);
						IJ.ActualizarStatus();
						IJ.Guardar();

					}
				}
			}
		}
	}

}
