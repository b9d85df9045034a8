using UnityEngine;

/// <summary>The board's animations (GameManager.animScript): each animType may have an effect object, shown on the cell for a while.</summary>
public class AnimManager : MonoBehaviour
{
	/// <summary>Effect prefabs indexed by animType (NOMOREMOVES: the sign, with NoMoreMoves); null: none.</summary>
	public GameObject[] efectos = new GameObject[17];
	public float duracion = 1.5f;

	public void doAnim(animType tipo, int x, int y)
	{
		if ((int)tipo >= efectos.Length || efectos[(int)tipo] == null) return;
		GameObject o = Instantiate(efectos[(int)tipo]);
		o.transform.SetParent(JMFUtils.gm.transform, false);
		o.transform.localPosition = JMFUtils.gm.Posicion(x, y) + new Vector3(0, 0, -1);
		Destroy(o, duracion);
	}
}
