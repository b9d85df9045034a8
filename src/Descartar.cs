/*
 * Asks for confirmation before discarding an item dropped onto this target. OnDrop stores the
 * dropped bag slot, equipped slot or consumable button and shows MenuSeleccion. Si then discards
 * it through Inventario.Instance, and No cancels. Both answers clear the stored references and
 * hide the menu, so repeating Si afterwards discards nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Descartar : MonoBehaviour, IDropHandler {

	private Slots slot;
	private Equipados equipado;
	private BotonConsumible Consumible;
	public GameObject MenuSeleccion;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Si()
	{
		if(slot!=null)
		{
			switch(slot.Tipo)
			{
			case tipos.Pieza:
				Inventario.Instance.DescartarObjeto(slot.ID,slot.Tipo,slot.item.Pieza);
				break;
			// Consumibles and Materiales are both discarded by the item's own ID under
			// tipos.Consumible, while parts use the slot ID.
			case tipos.Consumible:
			case tipos.Material:
				Inventario.Instance.DescartarObjeto (slot.item.ID,tipos.Consumible,TipoPieza.Motor);
				break;
			}
		}
		else if(equipado!=null)
		{
			Inventario.Instance.DescartarObjeto(equipado.ID,tipos.Equipados,equipado.Equipado.Pieza);
		}
		else if(Consumible!=null)
		{
			Inventario.Instance.DescartarObjeto(Consumible.Consumible.ID,tipos.Consumible,TipoPieza.Motor);
		}
		slot=null;
		equipado=null;
		Consumible=null;
		MenuSeleccion.SetActive(false);
	}
	public void No()
	{
		slot=null;
		equipado=null;
		Consumible=null;
		MenuSeleccion.SetActive(false);
	}
	public void OnDrop (PointerEventData eventData)
	{
		slot=null;
		equipado=null;
		Consumible=null;
		// Only the first match is kept, checked in this order: Slots, then Equipados, then
		// BotonConsumible.
		if(eventData.pointerDrag.GetComponent<Slots>()!=null)
		{
			slot=eventData.pointerDrag.GetComponent<Slots>();
		}
		else if(eventData.pointerDrag.GetComponent<Equipados>()!=null)
		{
			equipado=eventData.pointerDrag.GetComponent<Equipados>();
		}
		else if(eventData.pointerDrag.GetComponent<BotonConsumible>()!=null)
		{
			Consumible=eventData.pointerDrag.GetComponent<BotonConsumible>();
		}
		MenuSeleccion.SetActive(true);
	}
}
