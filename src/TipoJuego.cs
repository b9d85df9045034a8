/*
 * Three game modes, Normal, Pvp and Tutorial, numbered 0 to 2.
 */
using UnityEngine;

public enum TipoJuego { Normal, Pvp, Tutorial }
