using UnityEngine;

/// <summary>Board helpers: the level's GameManager and the scaling of panels to the cell size.</summary>
public static class JMFUtils
{
	/// <summary>Set by GameManager.Awake.</summary>
	public static GameManager gm;

	/// <summary>Scales a square panel to one cell (gm.size).</summary>
	public static void autoScale(GameObject objeto)
	{
		objeto.transform.localScale = new Vector3(gm.size, gm.size, 1f);
	}

	/// <summary>Scales a hexagon panel to one cell: its width is 2/sqrt(3) of its height.</summary>
	public static void autoScaleHexagon(GameObject objeto)
	{
		objeto.transform.localScale = new Vector3(gm.size * 1.1547f, gm.size, 1f);
	}
}
