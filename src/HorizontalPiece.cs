/// <summary>Special that clears its row.</summary>
public class HorizontalPiece : PieceDefinition
{
	public override bool isSpecial => true;
}
