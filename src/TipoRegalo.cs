/// <summary>
/// Four gift kinds, Objeto, Dinero, ZenvavoCoint and Vidas, numbered 0 to 3.
/// </summary>
public enum TipoRegalo { Objeto, Dinero, ZenvavoCoint, Vidas }
