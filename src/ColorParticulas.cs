/*
 * Every Tiempo seconds, repaints the attached particle system's start color with a randomly picked
 * entry of Colores, for as long as the array holds at least two colors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorParticulas : MonoBehaviour {

    public float Tiempo;

    public Color[] Colores;

    // Use this for initialization
    void Start () {
        StartCoroutine(CambiarColorParticulas());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator CambiarColorParticulas()
    {
        while (Colores.Length > 1)
        {
            Debug.Log("Comenzo");
            yield return new WaitForSeconds(Tiempo);
            GetComponent<ParticleSystem>().startColor = Colores[Random.Range(0, Colores.Length)];
            Debug.Log("Termino");
        }
    }
}
