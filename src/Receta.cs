/*
 * Serializable recipe data: ID, count, cost and ingredients, each an ID (default -1) with a
 * required amount.
 */
using UnityEngine;

[System.Serializable]
public class Receta
{

    public int ID;
    public int Cantidad;         //cantidad de crafteos
    public Ingrediente[] Materiales;
    public int Costo;
}

[System.Serializable]
public class Ingrediente
{

    public int ID = -1;
    public int CantidadRequerida;

}
