/// <summary>Passes board input to the level's GameManager.</summary>
public static class JMFRelay
{
	public static void onPanelClick(int x, int y)
	{
		JMFUtils.gm.onPanelClick(x, y);
	}
}
