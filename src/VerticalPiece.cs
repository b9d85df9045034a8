/// <summary>Special that clears its column.</summary>
public class VerticalPiece : PieceDefinition
{
	public override bool isSpecial => true;
}
