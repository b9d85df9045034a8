using System;

/// <summary>A level's leaderboard: its id (from GD) and the label "Nivel 00N".</summary>
[Serializable]
public class TableroPuntuacion
{
	public string ID;
	public string Nivel;
}
