using UnityEngine;
using UnityEngine.UI;

public class DesactivarCremas : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Needs GameManagerPanel in the scene. The tile removes itself on the first frame Cremas
        // is off.
        if (GameObject.Find("GameManagerPanel").GetComponent<WinningConditions>().Cremas == false)
        {
            Destroy(gameObject);
        }
    }
}
