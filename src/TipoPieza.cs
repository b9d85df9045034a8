using UnityEngine;
/// <summary>
///  tipos de pieza.
/// </summary>
public enum TipoPieza {
    Motor,
    Generador,
    Engranaje,
    NucleoEnergia,
    /// <summary>
    /// The trailing comma is allowed, so new kinds can be appended after this one.
    /// </summary>
    AmplificadorGravedad, 
}
