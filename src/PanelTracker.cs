/*
 * Makes a board panel clickable. On enable it adds a BoxCollider if none exists, scales the object
 * for the board shape, and sets the collider's depth. A completed click then sends the panel's
 * grid coordinates from arrayRef to JMFRelay.onPanelClick.
 */
using UnityEngine;


/// <summary>
/// What it does: Tracks panels in each board
/// </summary>
public class PanelTracker : MonoBehaviour
{
    //the position in the array that tracker resides on
    [HideInInspector]
    public int[] arrayRef = new int[2];

    [HideInInspector]
    public GameManager gm
    {
        get
        {
            return JMFUtils.gm;
        }
    }

    int x
    {
        get
        {
            return arrayRef[0];
        }
    }

    int y
    {
        get
        {
            return arrayRef[1];
        }
    }

    void OnEnable()
    {
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        if (boxCollider == null)
        {
            boxCollider = gameObject.AddComponent<BoxCollider>();
        }

        switch (gm.boardType)
        {
            case BoardType.Square:
            default:
                JMFUtils.autoScale(gameObject);
                break;
            case BoardType.Hexagon:
                JMFUtils.autoScaleHexagon(gameObject);
                break;
        }
        // The collider center's z is 10 plus gm.size, so a size of 5 gives a z of 15.
        boxCollider.center = new Vector3(0, 0, 10f + gm.size);
    }

    void OnMouseUpAsButton()
    {
        JMFRelay.onPanelClick(x, y);
    }
}
