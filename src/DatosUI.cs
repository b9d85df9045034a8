/*
 * Each frame copies the player's money, AmeshaCoin balance and lives from the progress data into
 * UI texts. The coin text updates only when ActivarAmechaCoint is set; with unlimited lives, the
 * lives text's parent is hidden instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class DatosUI : MonoBehaviour
{
    public bool ActivarAmechaCoint;

    public Text Dinero;
    public Text AmechaCoint;
    public Text Vidas;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        ActualizarDinero();
        ActualizarAmechaCoint();
        ActualizarVidas();
    }

    void ActualizarDinero()
    {
        if (Dinero.text == null)
        {
            return;
        }
        Dinero.text = DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero.ToString();
    }

    void ActualizarAmechaCoint ()
    {
        if (ActivarAmechaCoint == false)
            {
            return;
        }
        AmechaCoint.text = DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin.ToString();
    }

    void ActualizarVidas()
    {
        if (Vidas.text == null)
        {
            return;
        }
        if (DataManager.GameLogic.GoogleManager.Instance.Progress.VidasIlimitadas == false) {
            Vidas.text = DataManager.GameLogic.GoogleManager.Instance.Progress.Vidas.ToString();
        }
        else if(Vidas.transform.parent.gameObject.activeSelf == true)
        {
            Vidas.transform.parent.gameObject.SetActive(false);
        }
    }
}
