/*
 * A pickup that lives only when a WinningConditions panel exists with CaramelosCongelantes on, and
 * then only if a random roll keeps it. Start rolls survival, checks that the level is still
 * running and starts a counter for a random time. Update shows the seconds left on ContadorTexto
 * and, once the counter's ID goes above -1, starts Congelar, which waits and then calls
 * WC.Congelar before removing the object. Turning CaramelosCongelantes off at any time removes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CaramelosCongelantes : MonoBehaviour {

    WinningConditions WC;
    public GameObject SpriteContador;
    public TextMesh ContadorTexto;
    int TiempoRestante;
    bool Usado = false;
    Contador Congelante;
    int TiempoTotal;

    void Awake()
    {
        transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
    }

    // Use this for initialization
    void Start () {
        Congelante = new Contador();
        if (GameObject.Find("GameManagerPanel") != null)
        {
            WC = GameObject.Find("GameManagerPanel").GetComponent<WinningConditions>();
            SpriteContador.GetComponent<SpriteRenderer>().sprite = WC.SpriteReloj;
            ContadorTexto.color = Color.cyan;
            Crear();
            Termino();
            if (WC.CaramelosCongelantes)
            {
                float min = WC.TiempoCongelante;
                float max = WC.TiempoCongelante;
                max += 20;
                // Float Random.Range includes both ends, so TiempoCongelante 10 yields 10 to 30
                // seconds after truncation.
                TiempoTotal = (int)UnityEngine.Random.Range(min, max);
                StartCoroutine(Congelante.Contar(TiempoTotal, 1));
                Debug.Log("Comenzado");
            }
            else
            {
                Destroy(gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }
	}

    void Crear()
    {
        // ProbabilidadCongelar is a percentage. 25 gives rango = 4, so about one candy in four
        // survives. 30 truncates to rango = 3.
        int rango = (int)(1 / ((double)WC.ProbabilidadCongelar / 100));
        if (UnityEngine.Random.Range(0, rango) != 0)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
        ActualizarContador();
        if (WC != null)
        {
            if (Congelante.ID > -1 && Usado == false)
            {
                // Usado keeps the coroutine from starting again in later frames while the ID stays
                // above -1.
                Usado = true;
                StartCoroutine(Congelar());
            }
            if (WC.CaramelosCongelantes == false)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            if (SpriteContador.activeSelf == true)
            {
                SpriteContador.SetActive(false);
            }
        }
    }

    void ActualizarContador()
    {
        // TiempoTotal 25 with TiempoActual 7.6 shows 17.
        ContadorTexto.text = ((int)(TiempoTotal - Congelante.TiempoActual)).ToString();
    }

    IEnumerator Congelar()
    {
        // Waits the whole TiempoTotal, counted from the frame in which Update started this
        // coroutine.
        yield return new WaitForSeconds(TiempoTotal);
        WC.Congelar(WC.TiempoDescongelar);
        Destroy(gameObject);
    }

    void Termino()
    {
        if (WC.Terminado())
        {
            Destroy(gameObject);
        }
         else if (WC.TiempoLimite && WC.BarraTiempo.ValorActual <= 0)
        {
            Destroy(gameObject);
        }
    }
}
