/*
 * Drives the end-of-level window. Iniciar stores the stars, score, WinningConditions and win flag,
 * then starts AnimacionEstrellas. On a loss that coroutine fills in the goal counters and ticks
 * their icons one by one. On a win it plays the star animations and, optionally, the fireworks.
 * While the win flag is set, Update counts the score text up toward the final score and hides the
 * restart and next-level buttons when no lives remain. Iniciar must run before the coroutine reads
 * WC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class VentanaFinal : MonoBehaviour
{
    /// <summary>
    /// Needs at least three entries. Index 1 is the single-star slot, and 0 and 2 are the outer
    /// pair.
    /// </summary>
    public GameObject[] OnStars;
    public int EstrellasNesesarias = 3;
    int Estrellas;
    float Puntuacion;
    public Text PuntuacionText, Mejor;
    public float Suavizar;


    public GameObject ReiniciarNivel;
    public GameObject ProximoNivel;

    public Text Puntos;
    public GameObject PuntosSprite;
    public Text Caramelos;
    public GameObject CaramelosSprite;
    public Text Cremas;
    public GameObject CremasSprite;
    public Text Ingredientes;
    public GameObject IngredientesSprite;

    WinningConditions WC;

    /// <summary>
    /// Cleared once the count-up stalls. Update then writes the exact score every frame.
    /// </summary>
    bool Actualizando = true;
    bool Gane = false;
    /// <summary>
    /// Starts at -1 so the first counted value always differs and the count-up keeps going.
    /// </summary>
    int Anterior = -1;

    public Text Vidas;

    public bool IncluirFuegos;
    public GameObject[] FuegosArtificiales;
    public float TiempoEspera;
    // Use this for initialization
    void Start()
    {
        // Seeds the text with "0" because Update parses it as a float.
        if (PuntuacionText != null)
        {
            PuntuacionText.text = "0";
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Gane)
        {

            // With 0 or fewer lives, the restart and next-level buttons are hidden on every frame.
            if (DataManager.GameLogic.GoogleManager.Instance.Progress.Vidas <= 0)
            {
                if (ReiniciarNivel.activeSelf)
                {
                    ReiniciarNivel.SetActive(false);
                }
                if (ProximoNivel.activeSelf)
                {
                    ProximoNivel.SetActive(false);
                }
            }


            if (Actualizando)
            {
                // Each frame moves the shown score a Suavizar fraction of the way to the target
                // and truncates it. With target 1000 and Suavizar 0.1 it shows 0, 100, 190, 271
                // and so on, until a value above 990. There the step is below 1, truncation
                // repeats the value, and counting stops.
                float Calculo = Mathf.Lerp(float.Parse(PuntuacionText.text), Puntuacion, Suavizar);
                int PuntuacionMostrada = (int)Calculo;
                PuntuacionText.text = PuntuacionMostrada.ToString();

                if (PuntuacionMostrada != Anterior)
                {
                    Anterior = PuntuacionMostrada;
                }
                else
                {
                    Actualizando = false;

                }
            }
            else
            {
                // Once counting stalls, the exact score replaces the truncated one.
                PuntuacionText.text = Puntuacion.ToString();
            }
           
        }

    }
    public void Iniciar(int estrellas, int puntuacion, WinningConditions wc,bool gane)
    {
        WC = wc;
        Estrellas = estrellas;
        Puntuacion = puntuacion;
        Gane = gane;
        if(Gane)
        {
            // Mejor shows the stored best score for the current build index, only on a win.
            Mejor.text = DataManager.GameLogic.GoogleManager.Instance.Progress.GetLevelProgress(SceneManager.GetActiveScene().buildIndex).Score.ToString();
        }
        // Each reveal step in the coroutine waits 0.3 s.
        StartCoroutine(AnimacionEstrellas(0.3f));
    }
    IEnumerator AnimacionEstrellas(float WaitTime)
    {
        bool Activar = true;

        while (Activar)
        {
            //Muestra el Lose

            if (!Gane )
            {
                Puntos.transform.parent.gameObject.SetActive(true);


                Puntos.text = Puntuacion.ToString();
                if (!DataManager.GameLogic.GoogleManager.Instance.Progress.VidasIlimitadas)
                {
                    Vidas.text = DataManager.GameLogic.GoogleManager.Instance.Progress.Vidas.ToString();
                }
                else
                {
                    // With unlimited lives, the lives row's grandparent is hidden instead.
                    Vidas.transform.parent.parent.gameObject.SetActive(false);
                }
                if (WC.ConseguirCaramelos)
                {
                    CaramelosSprite.transform.parent.gameObject.SetActive(true);
                    // Negative remaining counts display as 0.
                    if (WC.CalcularCaramelosRestantes() >= 0)
                    {
                        Caramelos.text = WC.CalcularCaramelosRestantes().ToString();
                    }
                    else
                    {
                        Caramelos.text = "0";
                    }
                }
                if (WC.Cremas)
                {
                    CremasSprite.transform.parent.gameObject.SetActive(true);
                    if (WC.CremasRestantes >= 0)
                    {
                        Cremas.text = WC.CremasRestantes.ToString();
                    }
                    else
                    {
                        Cremas.text = "0";
                    }
                }
                if (WC.RecolectarIngredientes)
                {
                    IngredientesSprite.transform.parent.gameObject.SetActive(true);
                    if (WC.IngredientesRestantes >= 0)
                    {
                        Ingredientes.text = WC.IngredientesRestantes.ToString();
                    }
                    else
                    {
                        Ingredientes.text = "0";
                    }
                }

                yield return new WaitForSeconds(WaitTime);

                if (Puntuacion >= WC.PrimeraEstrella)
                {
                    PuntosSprite.SetActive(true);
                }
                yield return new WaitForSeconds(WaitTime);

                if (WC.ConseguirCaramelos && WC.CalcularCaramelosRestantes() <= 0)
                {
                    CaramelosSprite.SetActive(true);
                }
                yield return new WaitForSeconds(WaitTime);

                if (WC.CremasRestantes <= 0 && WC.Cremas)
                {
                    CremasSprite.SetActive(true);
                }
                yield return new WaitForSeconds(WaitTime);

                if (WC.IngredientesRestantes <= 0)
                {
                    IngredientesSprite.SetActive(true);
                }

               
                // Ends the loop after the single loss pass, so the star code below runs only on a
                // win.
                Activar = false;
                break;
     
            }
            //termina el Lose 
            switch (Estrellas)
            {
                // Stars play 0.3 s apart. One star uses the middle slot, two use the outer slots,
                // and three play left to right. Any other count shows none.
                case 0:
                    break;
                case 1:
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[1].GetComponent<Animation>().Play("MiniStar");
                    break;
                case 2:
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[0].GetComponent<Animation>().Play("MiniStar");
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[2].GetComponent<Animation>().Play("MiniStar");
                    break;
                case 3:
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[0].GetComponent<Animation>().Play("MiniStar");
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[1].GetComponent<Animation>().Play("MiniStar");
                    yield return new WaitForSeconds(WaitTime);
                    OnStars[2].GetComponent<Animation>().Play("MiniStar");
                    break;
                default:
                    break;
            }
            // Fireworks need IncluirFuegos and at least EstrellasNesesarias stars, which defaults to 3.
            if (IncluirFuegos && Estrellas >= EstrellasNesesarias)
            {
                StartCoroutine(FuegoArtificial());
            }
            Activar = false;
        }
       
      
    }
    /// <summary>
    /// Turns on each firework in array order, TiempoEspera seconds apart. Three fireworks at 1 s
    /// appear at 1, 2 and 3 s.
    /// </summary>
    IEnumerator FuegoArtificial()
    {
        int i = 0;
        while (i < (FuegosArtificiales.Length))
        {
            yield return new WaitForSeconds(TiempoEspera);
            FuegosArtificiales[i].SetActive(true);
            i++;
        }
      
        yield return new WaitForEndOfFrame();
    }
}
