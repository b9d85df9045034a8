/// <summary>Special that clears its column.</summary>
public class VerticalPiece : PieceDefinition
{
	public override bool isSpecial => true;

	public override void onPieceDestroyed(GamePiece gp)
	{
		gm.animScript.doAnim(animType.ARROWV, X(gp), Y(gp));
		for (int y = 0; y < gm.boardHeight; y++) gm.Romper(X(gp), y);
	}
}
