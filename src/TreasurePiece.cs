/// <summary>An ingredient: falls to the bottom to be collected; matches and specials do not destroy it.</summary>
public class TreasurePiece : PieceDefinition
{
	public override bool isDestructible => false;

	/// <summary>WinningConditions calls it when it collects the ingredient.</summary>
	public override void onPieceDestroyed(GamePiece gp)
	{
		gm.animScript.doAnim(animType.TREASURECOLLECTED, X(gp), Y(gp));
	}
}
