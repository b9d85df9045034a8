/// <summary>Cream panel: worn away by clearing pieces on it.</summary>
public class ShadedPanel : PanelDefinition
{
}
