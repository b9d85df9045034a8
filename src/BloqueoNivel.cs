/// <summary>
/// Three level lock values, numbered 0 to 2 in declaration order.
/// </summary>
public enum BloqueoNivel {
    Desbloquiado,
    NivelAnterior,
    TotalEstrellas,
}
