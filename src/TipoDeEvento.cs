/*
 * Eight event kinds, from CompletarNivel at 0 to Manual at 7.
 */
using UnityEngine;

public enum TipoDeEvento { CompletarNivel, EstrellasNivel, Dinero, ZenvavoCoint, Nivel, Compras, Fabricados, Manual}
