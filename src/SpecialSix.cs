/// <summary>Special made by an L/T shape.</summary>
public class SpecialSix : PieceDefinition
{
	public override bool isSpecial => true;
}
