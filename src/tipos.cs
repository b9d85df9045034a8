/*
 * Six item categories, from Pieza at 0 to DBItem at 5.
 */
using UnityEngine;

public enum tipos { Pieza, Consumible, Material, Asignados, Equipados, DBItem }
