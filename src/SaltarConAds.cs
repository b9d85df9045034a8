/*
 * Each frame, removes this object once the active scene's level has any stars. Otherwise it
 * removes the parent object while there are fewer than three defeats or the "candyBlaze" ad is not
 * ready.
 */
using UnityEngine;
using DataManager.GameLogic;
using UnityEngine.Advertisements;

public class SaltarConAds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GoogleManager.Instance.Progress.GetLevelProgress(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex).Stars > 0)
        {
            Destroy(gameObject);
        }
        else if (Inventario.Instance.Derrotas < 3 || !Advertisement.IsReady("candyBlaze"))
        {
            Destroy(transform.parent.gameObject);
        }
    }
}
