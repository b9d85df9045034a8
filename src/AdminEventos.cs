/*
 * Runs the event system. Eventos holds each event's condition and Premios its reward at the same
 * index, so Premios needs at least as many entries as Eventos. Once a second, Revisar compares
 * every unfinished event with the player's progress from GoogleManager and queues its index in
 * EventosCompletados. Each frame, ActualizarDialogos holds Contador at 1 while the dialog is shown
 * and starts a countdown once it closes. When Contador reaches 0 in scene 0,
 * ActivarEventoAutomatico takes the head of the queue and IniciarEvento starts its conversation,
 * grants money, coins and item, marks the prize completed and saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdminEventos : MonoBehaviour {

    public Evento[] Eventos;
    public PremiosEvento[] Premios;
    Inventario IJ;
    Conversaciones CJ;

    /// <summary>
    /// 1 blocks automatic events and 0 lets one start; Contar sets it to 0 when its wait ends.
    /// </summary>
    float Contador = 1;

    /// <summary>
    /// True while a Contar countdown waits, so ActualizarDialogos does not start a second one.
    /// </summary>
    bool ContadorActivado;

    /// <summary>
    /// First-in first-out queue of event indices whose conditions were met. An index can appear
    /// more than once, because Revisar queues it again every second until its prize is completed.
    /// </summary>
    public List<int> EventosCompletados;

    // Use this for initialization
    void Start () {
        StartCoroutine(Contar(2));
        CJ = GetComponent<Conversaciones>();
        IJ = GetComponent<Inventario>();
        StartCoroutine(RevisarEvento());
	}
	
	// Update is called once per frame
	void Update ()
    {
        ActualizarDialogos();

        ActivarEventoAutomatico();




    }

    void ActivarEventoAutomatico()
    {
        // At most one queued entry is handled per frame, and starting an event sets Contador back
        // to 1, so the next one waits for a new countdown.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0 && !IJ.Dialogos.activeSelf && EventosCompletados.ToArray().Length > 0 && Contador == 0)
        {

            if (!Premios[EventosCompletados[0]].Completado)
            {
                Contador = 1;
                IniciarEvento(EventosCompletados[0]);
                EventosCompletados.Remove(EventosCompletados[0]);
            }
            else
            {
                // Entries whose prize is already completed, such as duplicates, are dropped
                // without starting anything.
                EventosCompletados.Remove(EventosCompletados[0]);
            }
        }
    }

    public IEnumerator RevisarEvento()
    {
        // A short first delay, then one full pass over all events each second.
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            Revisar();
            yield return new WaitForSeconds(1);

        }

    }

    public IEnumerator Contar( float Tiempo)
    {
        ContadorActivado = true;
        yield return new WaitForSeconds(Tiempo);
        Contador = 0;
        ContadorActivado = false;
        StopCoroutine(Contar(0));

    }

    private void Revisar()
    {
        for (int i = 0; i < Eventos.Length; i++)
        {
            // Cases are TipoDeEvento values as ints: 0 needs any star on level Esena; 1 needs
            // strictly more stars than Estrellas, so Estrellas 2 needs 3; cases 2 to 6 need money,
            // AmeshaCoin, Nivel, purchases or crafted count at or above the event's threshold. Any
            // other value does nothing.
            switch ((int)Eventos[i].TipoEvento)
            {
                case 0:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.GetLevelProgress(Eventos[i].Esena).Stars > 0)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 1:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.GetLevelProgress(Eventos[i].Esena).Stars > Eventos[i].Estrellas)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 2:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.Dinero >= Eventos[i].Dinero)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 3:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.AmeshaCoin >= Eventos[i].AmechaCoint)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 4:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.Nivel >= Eventos[i].Nivel)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 5:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.Compras >= Eventos[i].Compras)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                case 6:
                    if (!Premios[i].Completado)
                    {
                        if (DataManager.GameLogic.GoogleManager.Instance.Progress.Fabricados >= Eventos[i].Fabricados)
                        {
                            AutoIniciarEvento(i);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    void ActualizarDialogos()
    {
        if (IJ.Dialogos.activeSelf)
        {
            // An open dialog holds Contador at 1, so queued events wait; after it closes, a
            // one-second countdown starts.
            Contador = 1;
        }
        else
        {

            if (!ContadorActivado)
            {
                StartCoroutine(Contar(1));

            }
        }
    }

    public void AutoIniciarEvento( int ID)
    {
        // Only queues the index; the event itself runs later from Update.
        EventosCompletados.Add(ID);
    }

    public void IniciarEvento(int ID)
    {
        // A completed prize makes this a no-op, so repeated queue entries cannot grant the reward
        // twice.
        if (!Premios[ID].Completado)
        {
            CJ.Iniciar(Premios[ID].Conversacion);
            DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(Premios[ID].Dinero,189007);
            DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(Premios[ID].AmechaCoint,189007);
            // Regalo -1 means no item; any other value indexes IJ.DataBase.
            if (Premios[ID].Regalo > -1)
            {
                // Parts are always added with quantity 0; other items use Cantidad.
                if (IJ.DataBase[Premios[ID].Regalo].Tipo != tipos.Pieza)
                {
                    IJ.AgregarObjeto(Premios[ID].Regalo, Premios[ID].Cantidad, 189007);
                }
                else
                {
                    IJ.AgregarObjeto(Premios[ID].Regalo,0, 189007);
                }

            }

            // The prize is marked complete before the save, so the saved state carries the flag.
            Premios[ID].Completar();
            IJ.Guardar();
        }
    }
}

/// <summary>
/// The condition for one event; only the fields that its TipoEvento reads matter, and Esena is used
/// only by types 0 and 1.
/// </summary>
[System.Serializable]
public class Evento
{
    public TipoDeEvento TipoEvento;
    public int Esena;
    public int Estrellas;
    public int Dinero;
    public int AmechaCoint;
    public int Compras;
    public int Fabricados;
    public int Nivel;
}

/// <summary>
/// The reward for the event at the same index in Eventos. Completado is read-only from outside;
/// only Completar and StringDatos set it.
/// </summary>
[System.Serializable]
public class PremiosEvento
{
    private bool mCompletado;
    public bool Completado
    {
        get { return mCompletado; }
    }
    public int Conversacion;
    public int Dinero;
    public int AmechaCoint;
    public int Regalo=-1;
    public int Cantidad;

    /// <summary>
    /// Writes six '&amp;'-separated fields with the completion flag first; StringDatos reads the
    /// same order, and Convert.ToBoolean accepts the True/False text that bool.ToString writes.
    /// </summary>
    public string DatosString()
    {
        string Datos = string.Empty;
        Datos += mCompletado.ToString();
        Datos += "&" + Conversacion.ToString();
        Datos += "&" + Dinero.ToString();
        Datos += "&" + AmechaCoint.ToString();
        Datos += "&" + Regalo.ToString();
        Datos += "&" + Cantidad.ToString();
        return Datos;
    }

    public void Completar()
    {
        mCompletado = true;
    }

    public void StringDatos(string d)
    {
        var campos = d.Split('&');
        mCompletado = Convert.ToBoolean(campos[0]);
        Conversacion = Convert.ToInt32(campos[1]);
        Dinero = Convert.ToInt32(campos[2]);
        AmechaCoint = Convert.ToInt32(campos[3]);
        Regalo = Convert.ToInt32(campos[4]);
        Cantidad = Convert.ToInt32(campos[5]);
    }

}
