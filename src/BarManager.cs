using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BarManager : MonoBehaviour
{
    public Tipodebarra Tipo;
    public float ValorIniciar; // Valor al que iniciara
    public float ValorActual; // Valor de la barra
    public float ValorMinimo; // Valor mínimo que la barra puede llegar
    public float ValorMaximo = 100; // Valor máximo de la barra
    public float Suavizar;
    public bool MostrarTexto;
    public Text Texto;
    public bool AutoCompletar; // Si tu barra terminará sola o no
    public float TiempoEspera; // Tiempo que el programa esperará hasta empezar a Comprobar
    public bool DestruirLlena;
    bool Eliminando;
    public Image ImagenBarra;
    float ValorAnterior;
    public bool IncluirEfectoCongelar;
    Animation Anim;
    void Start()
    { // Al inciar
        // These override the inspector values and need ImagenBarra to be set.
        if (IncluirEfectoCongelar)
        {
            Suavizar = 0.03f;
            ValorActual = 0;
            ImagenBarra.fillAmount = 0;
            ValorMaximo = 100;
        }
        if (ImagenBarra != null)
        { // La imagen no esta vacía? 
            Anim = GetComponent<Animation>();
            if (Tipo == Tipodebarra.Vertical)
            { // El tipo de barra es Vertical
                ImagenBarra.type = Image.Type.Filled; // Modificar el tipo de la imagen a filled
                ImagenBarra.fillMethod = Image.FillMethod.Vertical; // Modificar el FillMethod a Vertical
                // ValorIniciar is a fill fraction from 0 to 1, not in ValorActual units.
                ImagenBarra.fillAmount = ValorIniciar; // Modificar la imagen al valor inicial
            }
            if (Tipo == Tipodebarra.Horizontal)
            {  // El tipo de barra es Horizontal
                ImagenBarra.type = Image.Type.Filled; // Modificar el tipo de la imagen a filled 
                ImagenBarra.fillMethod = Image.FillMethod.Horizontal; // Modificar el FillMethod a Horizontal
                ImagenBarra.fillAmount = ValorIniciar; // Modificar la imagen al valor inicial
            }
            if (Tipo == Tipodebarra.Circular)
            {  // El tipo de barra es Circular
                ImagenBarra.type = Image.Type.Filled; // Modificar el tipo de la imagen a filled 
                ImagenBarra.fillMethod = Image.FillMethod.Radial360; // Modificar el FillMethod Radial360
            }
            if (Tipo == Tipodebarra.Rellenar)
            {  // El tipo de barra es Rrellenar
                ImagenBarra.type = Image.Type.Simple; // Modificar el tipo de la imagen a Simple 
                ImagenBarra.transform.localScale = new Vector2(0 ,0); // Modificar el tamaño de la imagen a 0
                // This bar grows through the "Rellenar" and "Vaciar" animation clips, so values
                // run from 0 to 1.
                ValorMaximo = 1;
            }
        }
        StartCoroutine(BarraCarga()); // Coroutina para esperar hasta autocompletar
    }

    IEnumerator BarraCarga() {
        yield return new WaitForSeconds(TiempoEspera); // Esperar una cierta cantidad de tiempo
        while(true == AutoCompletar) { // AutoCompletar es igual a true
            ValorActual = ValorMaximo; // El vlaor de la barra actual sera igual al maximo 
            AutoCompletar = false; // AutoCompletar pasara a ser falso y terminará el loop
        }
        yield return new WaitForEndOfFrame(); // Esperar a que acabe el frame
        StopCoroutine(BarraCarga()); // Terminar la coroutina
    }

    const float ValorMinimoScale = 0.5f;
    void ActualizarScala()
    {
        // Once the scale passes 0.5 the bar has grown and this check stops.
        if (ImagenBarra.transform.localScale.x > ValorMinimoScale)
        {
            return; // Salir de la función
        }
        if (ValorActual > ValorMinimoScale)
        {
            if (Tipo == Tipodebarra.Rellenar)
            {
                Anim.Play("Rellenar");
            }
        }
    }
    
    void Update()
    { // En cada frame
        ActualizarScala();
        if (float.IsNaN(ImagenBarra.fillAmount))
        {
            ImagenBarra.fillAmount = Mathf.Lerp(
                0,
                ((ValorActual / (ValorMaximo / 1000)) / 1000),
                Suavizar);
        }
        if (true == MostrarTexto)
        {
            if (Texto != null)
            {
                // Shows the displayed fill, not ValorActual, truncated, so 0.996 reads as 99%.
                Texto.text = ((int)((ImagenBarra.fillAmount) * 100)) + "%";
            }
        }
        // The easing only nears its target and never lands on it, so a fill this close is snapped
        // to exactly 1.
        if (ImagenBarra.fillAmount >= 0.9999 && ImagenBarra.fillAmount != 1)
        {
            ImagenBarra.fillAmount = 1;
        }
        if ((Tipo != Tipodebarra.Rellenar && ImagenBarra != null) || float.IsNaN(ImagenBarra.fillAmount)) {
            // Eases the fill toward ValorActual / ValorMaximo; the two divisions by 1000 cancel
            // out. Example: 50 of 100 gives 50 / 0.1 / 1000 = 0.5. Each frame closes the Suavizar
            // share of the gap, so 0.03 moves 3% of the remaining distance.
            ImagenBarra.fillAmount = Mathf.Lerp(
                ImagenBarra.fillAmount,
                ((ValorActual / (ValorMaximo / 1000)) / 1000), 
                Suavizar);
        }
        else
        {
            // ValorAnterior no es igual a ValorActual
            if (ValorAnterior != ValorActual) 
            {
                // ValorActual es mayor que ValorAnterior
                if (ValorActual > ValorAnterior) 
                {
                    Anim.Play("Rellenar");
                    // Storing the value means each change plays its clip only once.
                    ValorAnterior = ValorActual;
                } else {
                    Anim.Play("Vaciar");
                    ValorAnterior = ValorActual;
                }
            }
        }
        // Uses 0.99 rather than 1 so removal does not wait on the slow end of the easing.
        if (true == DestruirLlena && ImagenBarra.fillAmount >= 0.99)
        {
            if (false == MostrarTexto)
            {
                Destroy(gameObject);
            }
            else
            {
                // Eliminando keeps later frames from starting a second Eliminar while the
                // one-second wait runs.
                if (false == Eliminando)
                {
                    Texto.text = "100%";
                    StartCoroutine(Eliminar());
                }
            }
        }
    }

    public string StringBarrasValoresActuales(BarManager[] Barras)
    {
        // Needs at least one bar; an empty array throws. Example: 10 and 20.5 give "10&20.5".
        string Valores = (Barras[0].ValorActual).ToString();
        for (int i = 1; i < Barras.Length; i++)
        {
            Valores = Valores + "&" + (Barras[i].ValorActual).ToString();
        }

        return Valores;

    }

    public string StringBarraValorActual()
    {
        return (ValorActual).ToString();

    }

    IEnumerator Eliminar()
    {
        Eliminando = true;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

}
