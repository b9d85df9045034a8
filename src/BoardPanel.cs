using System.Collections.Generic;

/// <summary>The panel layers under a board cell (e.g. cream).</summary>
public class BoardPanel
{
	public List<PanelInfo> pi = new List<PanelInfo>();
}
