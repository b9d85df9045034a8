using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The match-3 board's manager, on "GameManagerPanel": board settings, state and score.
/// Cells are board[x, y], x from the left, y from the bottom (pieces fall toward y = 0). One coroutine
/// runs the board: gravity steps, then line clears, and once nothing moves it checks for a possible
/// move (reshuffling when none is left) and takes the pending swap. Touches only ask for a swap.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int boardWidth = 9;
	public int boardHeight = 9;
	public float size = 1f;
	public BoardType boardType;
	public Board[,] board;
	public int NumOfActiveType = 6;
	/// <summary>Holds the piece definitions as components (NormalPiece, HorizontalPiece, ...) and the ShadedPanel.</summary>
	public GameObject pieceManager;
	public PieceDefinition[] pieceTypes;
	public bool delayedGravity;
	public float gravityDelayTime = 0.1f;
	/// <summary>Seconds a falling piece takes per cell.</summary>
	public float gravityDropSpeed = 0.1f;
	public float appearModeSpeed = 0.1f;
	public float appearModeDelay = 0.1f;
	/// <summary>Seconds a swap or a clear takes.</summary>
	public float gameUpdateSpeed = 0.2f;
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
	/// <summary>Cream durability per cell, index x + y * boardWidth (0 or missing: no cream); used when WinningConditions.Cremas.</summary>
	public int[] cremas;
	/// <summary>Optional look of the cream laid on a cell panel (with DesactivarCremas).</summary>
	public GameObject cremaPrefab;

	const int PuntosPorPieza = 20;
	NormalPiece normal;
	HorizontalPiece horizontal;
	VerticalPiece vertical;
	BombPiece bomba;
	SpecialFive cinco;
	SpecialSix seis;
	TreasurePiece tesoro;
	WinningConditions wc;
	Board elegido;
	Board[] intercambio, ultimo;
	int combo;
	bool sinPuntos;
	/// <summary>Colour a SpecialFive clears when it goes off (-1: any colour on the board).</summary>
	internal int colorCinco = -1;

	void Awake()
	{
		JMFUtils.gm = this;
		normal = pieceManager.GetComponent<NormalPiece>();
		horizontal = pieceManager.GetComponent<HorizontalPiece>();
		vertical = pieceManager.GetComponent<VerticalPiece>();
		bomba = pieceManager.GetComponent<BombPiece>();
		cinco = pieceManager.GetComponent<SpecialFive>();
		seis = pieceManager.GetComponent<SpecialSix>();
		tesoro = pieceManager.GetComponent<TreasurePiece>();
		pieceTypes = new PieceDefinition[] { normal, horizontal, vertical, bomba, cinco, seis, tesoro };
		// The cells and their creams exist from the start: WinningConditions counts them in its Start.
		board = new Board[boardWidth, boardHeight];
		for (int x = 0; x < boardWidth; x++)
			for (int y = 0; y < boardHeight; y++)
			{
				Board b = board[x, y] = new Board();
				b.arrayRef[0] = x;
				b.arrayRef[1] = y;
				int i = x + y * boardWidth;
				if (cremas != null && i < cremas.Length && cremas[i] > 0)
					b.panel.pi.Add(new PanelInfo { pnd = pieceManager.GetComponent<ShadedPanel>(), durability = cremas[i] });
			}
	}

	public void StartGame()
	{
		wc = GetComponent<WinningConditions>();
		if (wc.treasureGoal.Count == 0)
			for (int x = 0; x < boardWidth; x++) wc.treasureGoal.Add(new Vector2(x, 0));
		foreach (Board b in board)
		{
			GameObject p = new GameObject();
			p.name = "Panel " + b.arrayRef[0] + "," + b.arrayRef[1];
			p.transform.SetParent(transform, false);
			p.transform.localPosition = Posicion(b.arrayRef[0], b.arrayRef[1]) + new Vector3(0, 0, 1);
			p.AddComponent<PanelTracker>().arrayRef = b.arrayRef;
			b.objeto = p;
			if (!wc.Cremas) b.panel.pi.RemoveAll(i => i.pnd is ShadedPanel);
			else if (cremaPrefab != null && b.panel.pi.Count > 0)
			{
				GameObject c = Instantiate(cremaPrefab);
				c.name = "Crema";
				c.transform.SetParent(p.transform, false);
			}
		}
		do
		{
			foreach (Board b in board) if (b.piece != null) b.piece.removePiece();
			for (int y = 0; y < boardHeight; y++)
				for (int x = 0; x < boardWidth; x++) Poner(board[x, y], normal, ColorSinLinea(x, y));
		} while (!HayMovimiento());
		gameState = GameState.GameActive;
		canMove = true;
		StartCoroutine(Ciclo());
	}

	/// <summary>
	/// The rival's "disabled specials" item: the specials it sets off score nothing. Scoring comes
	/// back as soon as the board settles again.
	/// </summary>
	public void CambiarEstadoScore()
	{
		sinPuntos = true;
	}

	/// <summary>A touch on the board panel at x,y (ignored while paused): the first picks a piece, an orthogonal neighbour swaps with it.</summary>
	public void onPanelClick(int x, int y)
	{
		if (!canMove || Time.timeScale == 0f || gameState != GameState.GameActive || !checkedPossibleMove || intercambio != null) return;
		Board b = board[x, y];
		if (elegido != null && elegido != b && Math.Abs(elegido.arrayRef[0] - x) + Math.Abs(elegido.arrayRef[1] - y) == 1)
		{
			intercambio = new[] { elegido, b };
			elegido = null;
		}
		else elegido = b.isFilled && elegido != b ? b : null;
	}

	/// <summary>The board as text, top row first: colour digit, H/V/B/F/S for specials, T treasure, '.' empty.</summary>
	public string Tablero()
	{
		StringBuilder s = new StringBuilder();
		for (int y = boardHeight - 1; y >= 0; y--)
		{
			for (int x = 0; x < boardWidth; x++)
			{
				PieceDefinition pd = board[x, y].pd;
				s.Append(pd == null ? '.' : pd is NormalPiece ? (char)('0' + board[x, y].piece.slotNum) : pd is HorizontalPiece ? 'H'
					: pd is VerticalPiece ? 'V' : pd is BombPiece ? 'B' : pd is SpecialFive ? 'F' : pd is SpecialSix ? 'S' : 'T');
			}
			s.Append('\n');
		}
		return s.ToString();
	}

	IEnumerator Ciclo()
	{
		while (true)
		{
			if (Caer())
			{
				checkedPossibleMove = false;
				yield return Esperar(gravityDropSpeed);
				continue;
			}
			if (Hueco())
			{
				// Appear mode: new pieces show up in the empty cells once the rest has fallen.
				checkedPossibleMove = false;
				yield return Esperar(appearModeDelay);
				foreach (Board b in board) if (!b.isFilled) Nueva(b);
				yield return Esperar(appearModeSpeed);
				continue;
			}
			if (Limpiar())
			{
				checkedPossibleMove = false;
				yield return Esperar(gameUpdateSpeed + (delayedGravity ? gravityDelayTime : 0f));
				continue;
			}
			sinPuntos = false;
			if (!checkedPossibleMove)
			{
				combo = 0;
				if (!HayMovimiento())
				{
					animScript.doAnim(animType.NOMOREMOVES, boardWidth / 2, boardHeight / 2);
					yield return Esperar(1f);
					Mezclar();
					continue;
				}
				checkedPossibleMove = true;
			}
			if (intercambio != null)
			{
				Board a = intercambio[0], b = intercambio[1];
				checkedPossibleMove = false;
				Cambiar(a, b);
				yield return Esperar(gameUpdateSpeed);
				if (a.pd is SpecialSix || b.pd is SpecialSix || a.pd is SpecialFive || b.pd is SpecialFive)
				{
					Board e = a.pd is SpecialSix ? a : b.pd is SpecialSix ? b : a.pd is SpecialFive ? a : b;
					Board otra = e == a ? b : a;
					colorCinco = Color(otra);
					moves++;
					Romper(e);
				}
				else if (HayLinea())
				{
					moves++;
					ultimo = intercambio;
				}
				else
				{
					Cambiar(a, b);
					yield return Esperar(gameUpdateSpeed);
				}
				intercambio = null;
				continue;
			}
			yield return null;
		}
	}

	static object Esperar(float segundos)
	{
		return segundos > 0f ? new WaitForSeconds(segundos) : null;
	}

	internal Vector3 Posicion(int x, int y)
	{
		return new Vector3((x - (boardWidth - 1) / 2f) * size, (y - (boardHeight - 1) / 2f) * size, 0f);
	}

	/// <summary>Puts a new piece of that kind and skin on the cell (replacing what was there).</summary>
	internal GamePiece Poner(Board b, PieceDefinition pd, int skin)
	{
		if (b.piece != null) b.piece.removePiece();
		GamePiece gp = new GamePiece { master = b, pd = pd, slotNum = skin };
		gp.thisPiece = Instantiate(pd.skin[Math.Min(skin, pd.skin.Length - 1)]);
		gp.thisPiece.transform.SetParent(transform, false);
		b.piece = gp;
		b.isFilled = true;
		Colocar(b);
		return gp;
	}

	void Colocar(Board b)
	{
		b.piece.master = b;
		b.piece.thisPiece.transform.localPosition = Posicion(b.arrayRef[0], b.arrayRef[1]);
	}

	void Cambiar(Board a, Board b)
	{
		GamePiece p = a.piece;
		a.piece = b.piece;
		b.piece = p;
		bool f = a.isFilled;
		a.isFilled = b.isFilled;
		b.isFilled = f;
		if (a.isFilled) Colocar(a);
		if (b.isFilled) Colocar(b);
	}

	/// <summary>A new piece on a cell at the top: an ingredient when WinningConditions allows one, else a random colour.</summary>
	void Nueva(Board b)
	{
		if (gameState == GameState.GameActive && tesoro != null && wc.canSpawnTreasure())
		{
			wc.treasureList.Add(Poner(b, tesoro, wc.treasuresCollected + wc.treasureList.Count));
			wc.treasuresSpawned++;
		}
		else Poner(b, normal, UnityEngine.Random.Range(0, NumOfActiveType));
	}

	/// <summary>One gravity step: every piece over an empty cell moves one cell down; in FallByGravity mode a new one enters at the top.</summary>
	bool Caer()
	{
		bool movio = false;
		for (int x = 0; x < boardWidth; x++)
			for (int y = 0; y < boardHeight; y++)
			{
				Board b = board[x, y];
				b.isFalling = false;
				if (b.isFilled) continue;
				if (y + 1 < boardHeight && board[x, y + 1].isFilled) Cambiar(b, board[x, y + 1]);
				else if (y + 1 == boardHeight && newPieceMode == NewPieceMethod.FallByGravity) Nueva(b);
				else continue;
				b.isFalling = movio = true;
			}
		return movio;
	}

	bool Hueco()
	{
		foreach (Board b in board) if (!b.isFilled) return true;
		return false;
	}

	/// <summary>Colour that matches in lines (normal pieces and the row, column and bomb specials), else -1.</summary>
	int Color(Board b)
	{
		PieceDefinition pd = b.pd;
		return pd is NormalPiece || pd is HorizontalPiece || pd is VerticalPiece || pd is BombPiece ? b.piece.slotNum : -1;
	}

	int Color(int x, int y)
	{
		return x < 0 || y < 0 || x >= boardWidth || y >= boardHeight ? -1 : Color(board[x, y]);
	}

	/// <summary>A random colour that makes no line with the two cells left of or below x,y.</summary>
	int ColorSinLinea(int x, int y)
	{
		List<int> libres = new List<int>();
		for (int c = 0; c < NumOfActiveType; c++)
			if (!(Color(x - 1, y) == c && Color(x - 2, y) == c) && !(Color(x, y - 1) == c && Color(x, y - 2) == c)) libres.Add(c);
		return libres[UnityEngine.Random.Range(0, libres.Count)];
	}

	/// <summary>Runs of 3 or more of a colour, each as its cells in order (horizontal ones first).</summary>
	List<List<Board>> Lineas()
	{
		List<List<Board>> lineas = new List<List<Board>>();
		for (int d = 0; d < 2; d++)
		{
			int largo = d == 0 ? boardWidth : boardHeight, ancho = d == 0 ? boardHeight : boardWidth;
			for (int j = 0; j < ancho; j++)
				for (int i = 0; i < largo;)
				{
					int c = d == 0 ? Color(i, j) : Color(j, i), n = 1;
					while (c >= 0 && i + n < largo && (d == 0 ? Color(i + n, j) : Color(j, i + n)) == c) n++;
					if (c >= 0 && n >= 3)
					{
						List<Board> l = new List<Board>();
						for (int k = i; k < i + n; k++) l.Add(d == 0 ? board[k, j] : board[j, k]);
						lineas.Add(l);
					}
					i += n;
				}
		}
		return lineas;
	}

	bool HayLinea()
	{
		return Lineas().Count > 0;
	}

	/// <summary>Whether some swap of neighbours makes a line (or sets off a colour or board special).</summary>
	bool HayMovimiento()
	{
		for (int x = 0; x < boardWidth; x++)
			for (int y = 0; y < boardHeight; y++)
			{
				Board a = board[x, y];
				if (a.pd is SpecialFive || a.pd is SpecialSix) return true;
				for (int d = 0; d < 2; d++)
				{
					if (x + 1 - d >= boardWidth || y + d >= boardHeight) continue;
					Board b = board[x + 1 - d, y + d];
					Cambiar(a, b);
					bool hay = HayLinea();
					Cambiar(a, b);
					if (hay) return true;
				}
			}
		return false;
	}

	/// <summary>
	/// Clears every line; lines sharing cells form one shape. 4 in a line leaves a row or column special,
	/// an L/T a bomb, 5 a SpecialFive, 6 or more a SpecialSix, on the swapped cell when it is in the shape.
	/// </summary>
	bool Limpiar()
	{
		List<List<Board>> lineas = Lineas();
		if (lineas.Count == 0) return false;
		combo++;
		List<Forma> formas = new List<Forma>();
		foreach (List<Board> l in lineas)
		{
			bool h = l[0].arrayRef[1] == l[1].arrayRef[1];
			Forma f = formas.Find(s => s.celdas.Exists(l.Contains));
			if (f == null) formas.Add(f = new Forma { color = Color(l[0]) });
			foreach (Board b in l) if (!f.celdas.Contains(b)) f.celdas.Add(b);
			if (h) f.h = true; else f.v = true;
			if (l.Count > f.largo) { f.largo = l.Count; f.largoH = h; }
		}
		foreach (Forma f in formas)
		{
			f.pd = f.largo >= 6 ? seis : f.largo == 5 ? (PieceDefinition)cinco : f.h && f.v ? bomba
				: f.largo == 4 ? (f.largoH ? (PieceDefinition)horizontal : vertical) : null;
			f.donde = ultimo != null && f.celdas.Contains(ultimo[0]) ? ultimo[0]
				: ultimo != null && f.celdas.Contains(ultimo[1]) ? ultimo[1] : f.celdas[f.celdas.Count / 2];
		}
		foreach (Forma f in formas) foreach (Board b in f.celdas) Romper(b);
		foreach (Forma f in formas) if (f.pd != null) Poner(f.donde, f.pd, f.color);
		ultimo = null;
		return true;
	}

	/// <summary>Lines that share cells: one shape, and what it leaves.</summary>
	class Forma
	{
		public List<Board> celdas = new List<Board>();
		public int color, largo;
		public bool h, v, largoH;
		public PieceDefinition pd;
		public Board donde;
	}

	/// <summary>Destroys the piece on the cell, if any and destructible: scores, counts its colour, wears the cream under it and sets off its special.</summary>
	internal void Romper(Board b)
	{
		GamePiece gp = b.piece;
		if (gp == null || !gp.pd.isDestructible) return;
		int c = Color(b);
		b.piece = null;
		b.isFilled = false;
		checkedPossibleMove = false;
		if (!sinPuntos) score += PuntosPorPieza * Math.Max(combo, 1);
		if (c >= 0 && c < matchCount.Length) matchCount[c]++;
		PanelInfo crema = b.panel.pi.FindLast(i => i.pnd is ShadedPanel);
		if (crema != null)
		{
			animScript.doAnim(animType.SHADEHIT, b.arrayRef[0], b.arrayRef[1]);
			if (--crema.durability <= 0)
			{
				b.panel.pi.Remove(crema);
				Transform t = b.objeto.transform;
				for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.name == "Crema") Destroy(t.GetChild(i).gameObject);
			}
		}
		gp.pd.onPieceDestroyed(gp);
		gp.removePiece();
	}

	internal void Romper(int x, int y)
	{
		if (x >= 0 && y >= 0 && x < boardWidth && y < boardHeight) Romper(board[x, y]);
	}

	/// <summary>No move left: the pieces swap places at random until there is a move and no line (else new colours).</summary>
	void Mezclar()
	{
		List<Board> l = new List<Board>();
		foreach (Board b in board) if (b.pd is NormalPiece) l.Add(b);
		for (int intento = 0; intento < 100 && (HayLinea() || !HayMovimiento()); intento++)
			for (int i = 0; i < l.Count; i++) Cambiar(l[i], l[UnityEngine.Random.Range(i, l.Count)]);
		while (HayLinea() || !HayMovimiento())
			foreach (Board b in l) Poner(b, normal, ColorSinLinea(b.arrayRef[0], b.arrayRef[1]));
	}
}
