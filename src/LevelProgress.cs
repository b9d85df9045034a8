using System;

/// <summary>Best result of one level (index 0 of GameProgress.Progress: the totals).</summary>
[Serializable]
public class LevelProgress
{
	public int Stars;
	public int Score;
}
