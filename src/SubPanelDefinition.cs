using UnityEngine;

/// <summary>The rules of a kind of sub panel, asked by the board for each SubBoardPanel.</summary>
public abstract class SubPanelDefinition : MonoBehaviour
{
	public abstract bool gotHit(SubBoardPanel sbp);
	public abstract void onGameStart(SubBoardPanel sbp);
	public abstract void onPanelCreate(SubBoardPanel sbp);
	public abstract void onPanelDestroy(SubBoardPanel sbp);
	public abstract void onPlayerMove(SubBoardPanel sbp);
	public abstract void onBoardStabilize(SubBoardPanel sbp);
	public abstract bool allowsGravity(SubBoardPanel sbp);
	public abstract bool isMatchable(SubBoardPanel sbp);
	public abstract bool isSwitchable(SubBoardPanel sbp);
	public abstract bool isSolid(SubBoardPanel sbp);
	public abstract void playAudioVisuals(SubBoardPanel sbp);
}
