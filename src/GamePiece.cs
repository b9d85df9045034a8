using System;
using UnityEngine;

/// <summary>A piece on the board: the cell holding it, its object, its kind and skin.</summary>
public class GamePiece
{
	public Board master;
	public GameObject thisPiece;
	public PieceDefinition pd;
	public int slotNum;

	public void removePiece()
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}
}
