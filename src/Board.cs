using System;

/// <summary>One cell of the board: its position, its panel and the piece on it.</summary>
public class Board
{
	public int[] arrayRef = new int[2];
	public bool isFilled;
	public bool isFalling;
	public GamePiece piece;
	public BoardPanel panel = new BoardPanel();
	public PieceDefinition pd => piece == null ? null : piece.pd;

	public void convertToSpecialNoDestroy(PieceDefinition especial, int skin)
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}

	public void forceDestroyBox()
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}
}
