/// <summary>
/// Special made by 5 in a line: clears a colour, the one of the piece it is swapped with (any colour on
/// the board when set off otherwise). It has no colour itself and swaps with any neighbour.
/// </summary>
public class SpecialFive : PieceDefinition
{
	public override bool isSpecial => true;

	public override void onPieceDestroyed(GamePiece gp)
	{
		int color = gm.colorCinco >= 0 ? gm.colorCinco : UnityEngine.Random.Range(0, gm.NumOfActiveType);
		gm.colorCinco = -1;
		gm.animScript.doAnim(animType.RAINBOW, X(gp), Y(gp));
		foreach (Board b in gm.board)
			if (b.isFilled && !(b.pd is SpecialFive || b.pd is SpecialSix || b.pd is TreasurePiece) && b.piece.slotNum == color) gm.Romper(b);
	}
}
