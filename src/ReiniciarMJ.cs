using UnityEngine;
using SistemaMultijugador.GameLogic;

public class ReiniciarMJ : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame. Once no object named Inventario exists, scene 0 loads and the
        // multiplayer match is ended.
        if (GameObject.Find("Inventario") == null)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);

            if (Multijugador.Instance != null)
            {
                Multijugador.Instance.Terminado();
            }
        }
    }
}
