/*
 * Keeps the player's gift mails as a list of Correo entries, each with a gift described by Regalo,
 * IDObjeto and Cantidad and a lifetime in days. A coroutine started in Start checks for expired
 * mails every frame and removes them, rebuilding the buttons if the mail window is open. Abrir
 * shows the window and builds one BotonCorreo per mail, giving each its list index plus the
 * inventory and conversation components; Cerrar destroys the buttons and hides it. AgregarCorreo
 * adds a mail and queues an event in AdminEventos, and Correo converts to and from an
 * '&'-separated string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class AdminCorreo : MonoBehaviour
{

    Inventario IJ;
    Conversaciones CJ;
    public List<Correo> Correos;
    public GameObject CorreoUI;
    public GameObject VentanaCorreo;
    public GameObject BotonCorreoPrefab;
    public string[] Dias;
    AdminEventos AE;

    // Use this for initialization
    void Start()
    {
        IJ = GetComponent<Inventario>();
        CJ = GetComponent<Conversaciones>();
        AE = GetComponent<AdminEventos>();
        // Inventario, Conversaciones and AdminEventos must sit on this same GameObject, since they
        // are fetched with GetComponent.
        StartCoroutine(Iniciar());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Iniciar()
    {
        while (true)
        {
            RevisarCorreo();
            yield return new WaitForEndOfFrame();
        }

    }

    public void Abrir()
    {
        if (!CorreoUI.activeSelf)
        {
            CorreoUI.SetActive(true);
        }

        CrearBotones();
    }

    public void Cerrar()
    {
        BorrarBotones();
        if (CorreoUI.activeSelf)
        {
            CorreoUI.SetActive(false);
        }

    }

    /// <summary>
    /// Each button gets its index i into Correos, so the buttons match the list only until it
    /// changes, which is why expiry rebuilds them.
    /// </summary>
    public void CrearBotones()
    {
        for (int i = 0; i < Correos.Count; i++)
        {
            GameObject go = Instantiate(BotonCorreoPrefab);
            go.transform.SetParent(VentanaCorreo.transform);
            go.transform.localScale = new Vector3(1, 1, 1);
            BotonCorreo BC = go.GetComponent<BotonCorreo>();
            BC.Asignar(i, this, IJ, CJ);
            int Tipo = (int)BC.correo.Regalo;
        }
    }

    public void BorrarBotones()
    {
        // Removes every child of the mail window, that is, the buttons CrearBotones made.
        for (int i = VentanaCorreo.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(VentanaCorreo.transform.GetChild(i).gameObject);
        }
    }

    public Correo Datos(int id)
    {
        // Returns a copy made by the copy constructor, so changing the result leaves the stored
        // mail as it was.
        return new Correo(Correos[id]);
    }

    public void AgregarCorreo(Correo correo,int Clave)
    {


        // Mail is accepted only with the matching Clave and while fewer than 30 are held; the 31st
        // mail is dropped without notice.
        if (Clave == 189007 && Correos.Count < 30)
        {
            Correos.Add(correo);
            // Each accepted mail queues event 2 while that event's prize is not completed;
            // Correos.Count is at least one after the Add, so the inner check always passes.
            if (!AE.Premios[2].Completado)
            {

                if (Correos.Count > 0)
                {
                    AE.AutoIniciarEvento(2);
                }
            }


        }


    }

    /// <summary>
    /// slot is an index into Correos; an index out of range throws. The inventory is saved with
    /// the shorter list, so a claimed mail stays claimed.
    /// </summary>
    public void BorrarCorreo(int slot)
    {
        Correos.Remove(Correos[slot]);
        IJ.Guardar();
    }

    private void RevisarCorreo()
    {
        for (int i = 0; i < Correos.ToArray().Length; i++)
        {
            TimeSpan ts = DateTime.Now.Subtract(Correos[i].Recibido);

            // ts.Days counts whole days since Recibido: with TiempoLimite 2, a mail 47 hours old
            // gives Days 1 and stays, while one 48 hours old gives Days 2 and is removed;
            // TiempoLimite 0 removes a mail on the first check.
            if (ts.Days >= Correos[i].TiempoLimite)
            {
                Correos.Remove(Correos[i]);
                // The buttons hold list indices, so an open window is rebuilt after a removal.
                if (CorreoUI.activeSelf)
                {
                    BorrarBotones();
                    CrearBotones();
                }
            }
        }
    }

}

/// <summary>
/// One gift mail: what it gives, when it arrived and how many days it lasts. A new mail has
/// IDObjeto -1 and Recibido set to the time of creation.
/// </summary>
[Serializable]
public class Correo
{
    public float TiempoLimite;
    public DateTime Recibido = DateTime.Now;
    public TipoRegalo Regalo;
    public int IDObjeto=-1;
    public int Cantidad;

    public Correo(Correo correo)
    {
        Recibido = correo.Recibido;
        TiempoLimite = correo.TiempoLimite;
        Regalo = correo.Regalo;
        IDObjeto = correo.IDObjeto;
        Cantidad = correo.Cantidad;

    }

    public Correo()
    {
        IDObjeto = -1;
    }

    /// <summary>
    /// An instance method that does not use this; it returns a fresh mail stamped with the current
    /// time.
    /// </summary>
    public Correo NuevoCorreo(float tiempoLimite ,TipoRegalo regalo ,int iDObjeto,int cantidad)
    {
        Correo nuevoCorreo = new Correo();
        nuevoCorreo.Recibido = DateTime.Now;
        nuevoCorreo.TiempoLimite = tiempoLimite;
        nuevoCorreo.Regalo = regalo;
        nuevoCorreo.IDObjeto = iDObjeto;
        nuevoCorreo.Cantidad = cantidad;
        return nuevoCorreo;

    }

    /// <summary>
    /// Fields are joined in the order Recibido, TiempoLimite, Regalo, IDObjeto, Cantidad, which
    /// StringDatos reads back. The date and float use current-culture formatting on both sides.
    /// </summary>
    public String DatosString()
    {
        string Datos = string.Empty;
        Datos += Recibido.ToString();
        Datos += "&" + TiempoLimite.ToString();
        Datos += "&" + Regalo.ToString();
        Datos += "&" + IDObjeto.ToString();
        Datos += "&" + Cantidad.ToString();
        return Datos;
    }

    public void StringDatos( string d)
    {
        // At least five fields are needed; fewer throws an index exception, and malformed values
        // throw from Parse or Convert.
        var campos = d.Split('&');
        Recibido = DateTime.Parse(campos[0]);
        TiempoLimite = float.Parse(campos[1]);
        Regalo =(TipoRegalo) Enum.Parse(typeof(TipoRegalo),campos[2]);
        IDObjeto = Convert.ToInt32(campos[3]);
        Cantidad = Convert.ToInt32(campos[4]);
    }
}
