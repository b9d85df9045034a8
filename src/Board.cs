using UnityEngine;

/// <summary>One cell of the board: its position, its panel and the piece on it.</summary>
public class Board
{
	public int[] arrayRef = new int[2];
	public bool isFilled;
	public bool isFalling;
	public GamePiece piece;
	public BoardPanel panel = new BoardPanel();
	public PieceDefinition pd => piece == null ? null : piece.pd;
	/// <summary>The cell's panel object (with PanelTracker; the cream's look is its child "Crema").</summary>
	internal GameObject objeto;

	/// <summary>Turns the piece here into that special, keeping the cell filled (nothing is destroyed or scored).</summary>
	public void convertToSpecialNoDestroy(PieceDefinition especial, int skin)
	{
		JMFUtils.gm.Poner(this, especial, skin);
	}

	/// <summary>Destroys the piece here at once (setting off its special); the board then falls and refills.</summary>
	public void forceDestroyBox()
	{
		JMFUtils.gm.Romper(this);
	}
}
