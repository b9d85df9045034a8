using System;
using UnityEngine;

/// <summary>
/// The match-3 board's manager, on "GameManagerPanel": board settings, state and score.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int boardWidth = 9;
	public int boardHeight = 9;
	public float size = 1f;
	public BoardType boardType;
	public Board[,] board;
	public int NumOfActiveType = 6;
	/// <summary>Holds the piece definitions as components (NormalPiece, HorizontalPiece, ...).</summary>
	public GameObject pieceManager;
	public PieceDefinition[] pieceTypes;
	public bool delayedGravity;
	public float gravityDelayTime;
	public float gravityDropSpeed;
	public float appearModeSpeed;
	public float appearModeDelay;
	public float gameUpdateSpeed;
	public NewPieceMethod newPieceMode;
	public long score;
	public int moves;
	/// <summary>Pieces matched per colour.</summary>
	public int[] matchCount = new int[9];
	public bool checkedPossibleMove;
	public bool canMove;
	public GameState gameState;
	public AudioPlayer audioScript;
	public AnimManager animScript;

	void Awake()
	{
		JMFUtils.gm = this;
	}

	public void StartGame()
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}

	public void CambiarEstadoScore()
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}

	/// <summary>A touch on the board panel at x,y (two adjacent touches swap).</summary>
	public void onPanelClick(int x, int y)
	{
		throw new NotImplementedException("issue 4: Play a level: the match-3 board and the level's jobs");
	}
}
