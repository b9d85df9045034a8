using UnityEngine;

/// <summary>
/// Spins the object about its y axis at a steady rate.
/// </summary>
public class Rotate : MonoBehaviour
{
    private Vector3 angle;
    // Use this for initialization
    void Start()
    {
        this.angle = this.transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // 100 degrees per second, independent of frame rate; a 0.02 s frame adds 2 degrees.
        this.angle.y += Time.deltaTime * 100;
        this.transform.eulerAngles = this.angle;
    }
}
