/*
 * Switches two lists of scene objects on and off on demand, and accepts UI drops. Ejecutar turns
 * every Activar object on and then every Desactivar object off. Dropping a dragged BotonConsumible
 * here empties its slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIManager: MonoBehaviour,IDropHandler
{
    public GameObject[] Desactivar;
    public GameObject[] Activar;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {



    }
    /// <summary>
    /// Activation runs before deactivation, so an object listed in both arrays ends up inactive.
    /// </summary>
    public void Ejecutar()
    {
        ActivarObjetos();
        DesactivarObjetos();
    }
    void ActivarObjetos()
    {
        for (int i = 0; i < Activar.Length; i++)
        {
            // The activeSelf check skips objects already in the wanted state, so only actual
            // changes call SetActive.
            if (Activar[i].activeSelf == false)
            {
                Activar[i].SetActive(true);
            }
        }
    }
    void DesactivarObjetos()
    {
        for (int i = 0; i < Desactivar.Length; i++)
        {
            if (Desactivar[i].activeSelf == true)
            {
                Desactivar[i].SetActive(false);
            }
        }
    }
    
    public void OnDrop(PointerEventData eventData)
    {
        // Drops from objects without a BotonConsumible are ignored.
        if (eventData.pointerDrag.GetComponent<BotonConsumible>() != null)
        {
            BotonConsumible Boton = eventData.pointerDrag.GetComponent<BotonConsumible>();
            // Calls AsignarConsumible on the button's IJ with the button's ID and a new default
            // Item.
            Boton.IJ.AsignarConsumible(Boton.ID, new Item());
            Debug.Log("borrado");
        }
    }
}
