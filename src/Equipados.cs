/*
 * Shows one equipped slot and lets its icon be dragged and receive drops. Each frame, Update reads
 * the item for ID from IJ, shows or hides Objeto, sets the sprite and stack count, and tints the
 * quality effect AC. A drag lifts Objeto four levels up the hierarchy, and ending the drag
 * restores its parent, position and size. Dropping a bag part here moves it from the bag to the
 * equipment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Equipados : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler,IDropHandler {

	public Item Equipado;
	public Inventario IJ;
	public int ID;

	public Image Estrella;
	public GameObject Objeto;

	Transform Original;
	Vector2 Tamaño;
	Vector2 Offset;

	public Animator AC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if(IJ!=null)
		{
			Equipado=IJ.DatosObjetos(ID,tipos.Equipados);
			EfectoCalidad();
		}
		else
		{
			// Without IJ, Update stops here, before Equipado or Objeto are read.
			return;
		}

		if(Equipado.ID>-1)
		{
			Objeto.SetActive(true);
		}
		else
		{
			Objeto.SetActive(false);
		}
		if(Objeto.activeSelf && Equipado.ID>-1)
		{

			Objeto.GetComponent<Image>().sprite=IJ.ItemIcons[Equipado.ID];


			if(Equipado.Acomular && IJ.Cantidad[Equipado.ID]>1)
			{
				Objeto.GetComponentInChildren<Text>().text=IJ.Cantidad[Equipado.ID].ToString();
			}
			else
			{
			
				Objeto.GetComponentInChildren<Text>().text=string.Empty;
				// A stackable equipped item whose count has fallen to zero or below is removed
				// from this slot.
				if(IJ.Cantidad[Equipado.ID]<=0 && Equipado.ID>-1 && Equipado.Acomular)
				{
					IJ.BorrarObjeto(ID,tipos.Equipados,Equipado.Pieza);
				}
			}

		}

	}
	public void OnBeginDrag (PointerEventData eventData)
	{
		
		// Offset keeps the grab point, so the icon follows the pointer instead of snapping its
		// position to it.
		Offset=eventData.position-new Vector2(Objeto.transform.position.x,Objeto.transform.position.y);
		Original=Objeto.transform.parent;
		Tamaño=new Vector2(Objeto.GetComponent<RectTransform>().rect.width,Objeto.GetComponent<RectTransform>().rect.height);
		Objeto.transform.SetParent(Objeto.transform.parent.parent.parent.parent);
		Objeto.transform.position=(eventData.position-Offset);

	}
	public void OnDrag (PointerEventData eventData)
	{
		Objeto.transform.position=eventData.position-Offset;
		// Turning raycasts off lets the target under the pointer, not the icon itself, receive
		// OnDrop; OnEndDrag turns them back on.
		Objeto.GetComponent<CanvasGroup>().blocksRaycasts=false;

	}
	public void OnEndDrag (PointerEventData eventData)
	{
		Objeto.transform.SetParent(Original);
		Objeto.transform.position=Original.transform.position;
		Objeto.GetComponent<RectTransform>().sizeDelta=Tamaño;
		Objeto.GetComponent<CanvasGroup>().blocksRaycasts=true;
	}
	public void OnDrop (PointerEventData eventData)
	{
		// Only a part from the bag is equipped; other slots' IDs are no part slots.
		if(eventData.pointerDrag.GetComponent<Slots>()==null || eventData.pointerDrag.GetComponent<Slots>().Tipo!=tipos.Pieza)
		{
			return;
		}
		Slots slot=eventData.pointerDrag.GetComponent<Slots>();
		// The item is read into a new Item before BorrarObjeto removes its bag entry.
		Item copia=new Item(IJ.DatosObjetos(slot.ID,slot.Tipo));
		IJ.BorrarObjeto(slot.ID,tipos.Pieza,Equipado.Pieza);
		IJ.Equipar(copia);
	}

	void EfectoCalidad()
	{
		if(Objeto.activeSelf && AC!=null)
		{
			if(Equipado.Calidad>0 && AC.gameObject.activeSelf==false)
			{
				AC.gameObject.SetActive(true);
			}
			else if(Equipado.Calidad<=0 && AC.gameObject.activeSelf==true)
			{
				AC.gameObject.SetActive(false);
			}
			// Calidad 1, 2 and 3 tint AC green, cyan and blue; other values leave the colour
			// unchanged.
			switch(Equipado.Calidad)
			{
			case 1:
				if(AC.gameObject.GetComponent<Image>().color!=Color.green)
				{
					AC.gameObject.GetComponent<Image>().color=Color.green;
				}
				break;
			case 2:
				if(AC.gameObject.GetComponent<Image>().color!=Color.cyan)
				{
					AC.gameObject.GetComponent<Image>().color=Color.cyan;
				}
				break;
			case 3:
				if(AC.gameObject.GetComponent<Image>().color!=Color.blue)
				{
					AC.gameObject.GetComponent<Image>().color=Color.blue;
				}
				break;
			}


		}
	}


}
