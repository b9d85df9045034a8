using UnityEngine;

public class NoMoreMoves : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Doubles X and Y from the current scale and keeps Z.
        Vector3 escalaFinal = Vector3.Scale(gameObject.transform.localScale, new Vector3 (2f, 2f, 1f));
        // Grows over half a second and bounces at the end.
        LeanTween.scale(gameObject, escalaFinal, .5f).setEase(LeanTweenType.easeOutBounce);
    }
}
