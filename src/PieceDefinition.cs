using UnityEngine;

/// <summary>A kind of piece (a component on GameManager.pieceManager); skin holds one object per colour.</summary>
public class PieceDefinition : MonoBehaviour
{
	public GameObject[] skin;
	public virtual bool isSpecial => false;
	public virtual bool isDestructible => true;
	public virtual bool ignorePopSpecial => false;

	/// <summary>Called as the piece goes (the piece is already off its cell): what a special sets off.</summary>
	public virtual void onPieceDestroyed(GamePiece gp)
	{
	}

	protected static GameManager gm => JMFUtils.gm;
	protected static int X(GamePiece gp) => gp.master.arrayRef[0];
	protected static int Y(GamePiece gp) => gp.master.arrayRef[1];
}
