/*
 * Plays a clip from EfectosSonido on this AudioSource at the SFX object's volume when one is
 * found. With TocarInicio set, Update plays clip 0 only once, because Tocando is never reset.
 */
using UnityEngine;

public class EfectosEspeciales : MonoBehaviour {

	public bool TocarInicio;
	bool Tocando;
	public AudioClip[] EfectosSonido;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(TocarInicio && !Tocando)
		{
			TocarSonido(0);
		}
	}

	public void TocarSonido(int numero)
	{
		Tocando=true;
		if(GameObject.Find("SFX")!=null)
		{
			GetComponent<AudioSource>().volume=GameObject.Find("SFX").GetComponent<AudioSource>().volume;
		}
		GetComponent<AudioSource>().clip=EfectosSonido[numero];
		GetComponent<AudioSource>().Play();
	}
}
