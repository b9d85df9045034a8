/// <summary>Special made by an L/T shape: clears the 3x3 area around it.</summary>
public class BombPiece : PieceDefinition
{
	public override bool isSpecial => true;

	public override void onPieceDestroyed(GamePiece gp)
	{
		gm.animScript.doAnim(animType.BOMB, X(gp), Y(gp));
		for (int x = X(gp) - 1; x <= X(gp) + 1; x++)
			for (int y = Y(gp) - 1; y <= Y(gp) + 1; y++) gm.Romper(x, y);
	}
}
