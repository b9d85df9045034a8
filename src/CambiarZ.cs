/*
 * Each frame pins this object's z to the set value, keeping x and y.
 */
using UnityEngine;

public class CambiarZ : MonoBehaviour {

    public float z;
	
	void Start () {
		
	}

    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, z);
    }
}
