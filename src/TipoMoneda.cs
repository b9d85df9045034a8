/*
 * Three currency kinds, Dinero, ZenvavoCoint and DineroReal, numbered 0 to 2.
 */
using UnityEngine;

public enum TipoMoneda { Dinero, ZenvavoCoint, DineroReal }
