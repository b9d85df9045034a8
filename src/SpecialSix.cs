/// <summary>Special made by 6 or more in a line (PowerType.POW6): clears the whole board. No colour; swaps with any neighbour.</summary>
public class SpecialSix : PieceDefinition
{
	public override bool isSpecial => true;

	public override void onPieceDestroyed(GamePiece gp)
	{
		gm.animScript.doAnim(animType.GLOBALDESTROY, X(gp), Y(gp));
		foreach (Board b in gm.board) gm.Romper(b);
	}
}
