using System;
using UnityEngine;

/// <summary>The board's animations (GameManager.animScript).</summary>
public class AnimManager : MonoBehaviour
{
	public void doAnim(animType tipo, int x, int y)
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}
}
