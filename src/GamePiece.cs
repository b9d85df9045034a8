using UnityEngine;

/// <summary>A piece on the board: the cell holding it, its object, its kind and skin (its colour for coloured pieces).</summary>
public class GamePiece
{
	public Board master;
	public GameObject thisPiece;
	public PieceDefinition pd;
	public int slotNum;

	/// <summary>Takes the piece off its cell and destroys its object; pd becomes null.</summary>
	public void removePiece()
	{
		if (master.piece == this)
		{
			master.piece = null;
			master.isFilled = false;
		}
		Object.Destroy(thisPiece);
		pd = null;
	}
}
