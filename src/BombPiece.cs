/// <summary>Special that clears the area around it.</summary>
public class BombPiece : PieceDefinition
{
	public override bool isSpecial => true;
}
