/// <summary>Special that clears its row.</summary>
public class HorizontalPiece : PieceDefinition
{
	public override bool isSpecial => true;

	public override void onPieceDestroyed(GamePiece gp)
	{
		gm.animScript.doAnim(animType.ARROWH, X(gp), Y(gp));
		for (int x = 0; x < gm.boardWidth; x++) gm.Romper(x, Y(gp));
	}
}
