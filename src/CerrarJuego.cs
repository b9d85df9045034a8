using UnityEngine;

public class CerrarJuego : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Cerrar()
    {
        Application.Quit();
    }

    public void Cancelar()
    {
        // The parent is hidden at once. This object is destroyed a second later.
        Destroy(gameObject, 1);
        transform.parent.gameObject.SetActive(false);
    }
}
