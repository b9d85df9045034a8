/// <summary>One panel layer: its definition and how many hits it still takes.</summary>
public class PanelInfo
{
	public PanelDefinition pnd;
	public int durability;
}
