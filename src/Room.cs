/*
 * Serializable match settings that round-trip through an ampersand-separated string. The string
 * constructor reads nine fields by fixed index, and RoomString writes them in that same order,
 * which differs from the declaration order (for example, PuntosParaGanar is second).
 */
using UnityEngine;

[System.Serializable]
public class Room
{
    public int Colores;
    public bool Cremas;
    public int PuntosParaGanar;
    public int Premio;
    public bool ConseguirCaramelos;
    public int CantidadPorCaramelos;
    public bool RecolectarIngredientes;             //solo si solo hay un marble
    public int CantidadPorRecolectar;
    public int ScenaPvp = -1;

    public Room()
    {

    }

    /// <summary>
    /// This throws if there are fewer than nine parts or a part fails to parse. Boolean parts must
    /// read True or False, as bool.ToString writes them.
    /// </summary>
    public Room(string datos)
    {
        string[] dat = datos.Split('&');
        Colores = System.Convert.ToInt32(dat[0]);
        PuntosParaGanar = System.Convert.ToInt32(dat[1]);

        Cremas = System.Convert.ToBoolean(dat[2]);
        ConseguirCaramelos = System.Convert.ToBoolean(dat[3]);
        CantidadPorCaramelos = System.Convert.ToInt32(dat[4]);
        RecolectarIngredientes = System.Convert.ToBoolean(dat[5]);
        CantidadPorRecolectar = System.Convert.ToInt32(dat[6]);
        Premio = System.Convert.ToInt32(dat[7]);
        ScenaPvp = System.Convert.ToInt32(dat[8]);
    }

    public string RoomString()
    {
        string datos = Colores.ToString();
        datos += "&" + PuntosParaGanar.ToString();

        datos += "&" + Cremas.ToString();
        datos += "&" + ConseguirCaramelos.ToString();
        datos += "&" + CantidadPorCaramelos.ToString();
        datos += "&" + RecolectarIngredientes.ToString();
        datos += "&" + CantidadPorRecolectar.ToString();
        datos += "&" + Premio.ToString();
        // With the empty constructor, ScenaPvp stays -1, so the string ends in "&-1".
        datos += "&" + ScenaPvp.ToString();

        return datos;
    }
}
