/// <summary>
/// Four bar styles, Vertical, Horizontal, Circular and Rellenar, numbered 0 to 3.
/// </summary>
public enum Tipodebarra{
    Vertical,
    Horizontal,
    Circular,
    Rellenar,
}
