using System;
using UnityEngine;

/// <summary>A kind of piece (a component on GameManager.pieceManager); skin holds one object per colour.</summary>
public class PieceDefinition : MonoBehaviour
{
	public GameObject[] skin;
	public virtual bool isSpecial => false;
	public virtual bool isDestructible => true;
	public virtual bool ignorePopSpecial => false;

	public virtual void onPieceDestroyed(GamePiece gp)
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}
}
