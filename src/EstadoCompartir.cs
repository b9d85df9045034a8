/// <summary>
/// Four sharing states, Nada through Fallo, numbered 0 to 3 in order.
/// </summary>
public enum EstadoCompartir
{
    Nada,
    Compartiendo,
    Compartido,
    Fallo
}
