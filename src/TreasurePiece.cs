/// <summary>An ingredient: falls to the bottom to be collected; matches and specials do not destroy it.</summary>
public class TreasurePiece : PieceDefinition
{
	public override bool isDestructible => false;
}
