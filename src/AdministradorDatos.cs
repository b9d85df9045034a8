/*
 * Resolves the choice between cloud and local saves. Nube loads the progress string held by
 * GoogleManager and clears it; when a Dialogos object is found, it also hides it, resets the game
 * and reloads the inventory. Local clears the server string, hides Dialogos, saves the local
 * inventory and destroys this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class AdministradorDatos : MonoBehaviour {

    private Inventario IJ;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (IJ==null)
        {
            // The inventory is looked up each frame until it is found; Nube and Local use IJ, so
            // they need at least one Update to have run.
            IJ = GameObject.Find("Inventario").GetComponent<Inventario>();
        }

        GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
	}

    public void Nube()
    {
        DataManager.GameLogic.GoogleManager.Instance.Progress.CargarDesdeString(DataManager.GameLogic.GoogleManager.Instance.DatosServidor);

        DataManager.GameLogic.GoogleManager.Instance.AsignarDatosServidor(String.Empty);
        if (GameObject.Find("Dialogos") != null)
        {
            if (GameObject.Find("Dialogos").activeSelf)
            {
                GameObject.Find("Dialogos").SetActive(false);
            }

            IJ.ReiniciarJuego();
            IJ.Cargar();
        }
    }

    public void Local()
    {
        if (GameObject.Find("Dialogos") != null)
        {
            if (GameObject.Find("Dialogos").activeSelf)
            {
                GameObject.Find("Dialogos").SetActive(false);
            }


        }

        DataManager.GameLogic.GoogleManager.Instance.AsignarDatosServidor(String.Empty);
        IJ.Guardar();

        Destroy(gameObject);
    }
}
