using UnityEngine;

/// <summary>
/// Rating prompt. Either answer destroys it, so each instance asks once.
/// </summary>
public class Valorar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {

    }
    public void Si()
    {

        Application.OpenURL("market://details?id=com.Welvavia.CandyCrusher");
        Destroy(gameObject);
    }
    public void No()
    {
        
        Destroy(gameObject);
    }
}
