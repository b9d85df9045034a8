/// <summary>A sub panel layer and how many hits it still takes.</summary>
public class SubBoardPanel
{
	public int durability;
}
