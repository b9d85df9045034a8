/*
 * Nine text positions forming a 3×3 grid, ordered row by row from ArribaIzquierda.
 */
using UnityEngine;

public enum posiciontexto {
    ArribaIzquierda,
    ArribaMedio,
    ArribaDerecha,
    CentroIzquierda,
    CentroMedio,
    CentroDerecha,
    AbajoIzquierda,
    AbajoMedio,
    AbajoDerecha,
}
