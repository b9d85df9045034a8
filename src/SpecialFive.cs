/// <summary>Special made by 5 in a line: clears a colour.</summary>
public class SpecialFive : PieceDefinition
{
	public override bool isSpecial => true;
}
