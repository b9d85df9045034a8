/*
 * Shows one avatar sprite per sibling position from the inventory's avatar list; selecting it
 * stores that index as the player's avatar, closes the picker and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class CambiarAvatar : MonoBehaviour {

    Inventario IJ;
    public Image Avatar;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Avatar.sprite = IJ.Avatars[transform.GetSiblingIndex()];
    }

    public void ActualizarDatos(Inventario ij)
    {
        IJ = ij;
    }

   public void SeleccionarAvatar()
    {
        DataManager.GameLogic.GoogleManager.Instance.Progress.AsignarAvatar(transform.GetSiblingIndex());
        IJ.CerrarSeleccionAvatar();
        IJ.Guardar();
    }
}
