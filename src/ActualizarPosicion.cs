/*
 * Once at start, resets a UI element's scale to one and snaps it to the local position in
 * Posicion; when DestruirIguales is set it then removes this component, so it does no further
 * work.
 */
using UnityEngine;
using UnityEngine.UI; // Con esto para utilizar el script de la imagen

public class ActualizarPosicion : MonoBehaviour
{
    public Vector3 Posicion;
    private RectTransform RT;
    public bool DestruirIguales = true;

    void Start()
    {
        RT = GetComponent<RectTransform>();
        transform.localScale = new Vector3(1, 1, 1);
        // The position is written only when some axis differs, but the removal below happens in
        // both branches.
        if (RT.transform.localPosition.x != Posicion.x || RT.transform.localPosition.y != Posicion.y || RT.transform.localPosition.z != Posicion.z)
        {
            RT.transform.localPosition = Posicion;
            if (DestruirIguales)
            {
                Destroy(this);
            }
        }
        else
        {
            if (DestruirIguales)
            {
                Destroy(this);
            }
        }

    }
    void Update()
    {

    }
}
