/// <summary>
/// Three rotation axes, X, Y and Z, numbered 0 to 2.
/// </summary>
public enum TipoGiro {X,Y,Z}
