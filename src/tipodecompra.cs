/*
 * Three purchase kinds, Objeto, ZenvavoCoin and Dinero, numbered 0 to 2.
 */
using UnityEngine;

public enum tipodecompra { Objeto, ZenvavoCoin, Dinero }
