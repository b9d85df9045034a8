/*
 * Plays whole levels through scene commands and checks the results in the game manager, the
 * level's WinningConditions and the saved progress. Jugar enters a level from the map and can
 * start it. Poner and Fondo then overwrite the live board with a known layout, so swaps made with
 * "tocar" give lines that can be predicted. Vacias counts cleared cells right after a destruction.
 * "esperar" advances time so end screens, refills and animations can finish. Fondo and Poner write
 * into GM.board, so they are only used after the game has started.
 */
using System;
using System.IO;
using System.Linq;
using DataManager.GameLogic;
using UnityEngine;
using Xunit;

/// <summary>Playing a level, pausing and leaving, items in a level and the board helpers through the ejemplo's scenes (a level chosen on the map), then the board's rules.</summary>
public class NivelTests
{
	/// <summary>
	/// Scene 0 as the start builds it, the levels before this one with a star, the level chosen and Jugar; the game
	/// started unless iniciar is false. Returns the level's WinningConditions (null before the game starts).
	/// </summary>
	static WinningConditions Jugar(int nivel, bool iniciar = true)
	{
		// Each call gets a new temporary directory for JUEGO_DATOS, so the money, stars and lives
		// from an earlier call do not carry over.
		Environment.SetEnvironmentVariable("JUEGO_DATOS", Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("JUEGO_SEMILLA", "7");
		InicioTests.Iniciar();
		// Selects language 1 so that displayed text, such as the rules line "Get 5000 points.",
		// has fixed wording.
		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		// For nivel 9 this sets progress on levels 1 to 8. For nivel 1 the loop sets nothing.
		for (int i = 1; i < nivel; i++) GoogleManager.Instance.Progress.SetLevelProgress(i, 1, 3);
		Ordenes.Ejecutar("pulsar Nivel" + nivel + " ElegirNivel");
		Ordenes.Ejecutar("pulsar Inventario CambiarNivel");
		Ordenes.Ejecutar("esperar 0.5");
		if (!iniciar) return null;
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 1");
		// Read only after starting and a one-second wait, so the component belongs to the level
		// that is now playing.
		return JMFUtils.gm.GetComponent<WinningConditions>();
	}

	static GameManager GM => JMFUtils.gm;

	/// <summary>
	/// Lays pieces from rows written top first, from the top-left cell: a digit is a normal piece of that colour,
	/// H V B F S a special (of colour 0), T an ingredient, '-' leaves the cell as it is.
	/// </summary>
	static void Poner(params string[] filas)
	{
		GameObject pm = GM.pieceManager;
		for (int f = 0; f < filas.Length; f++)
			for (int x = 0; x < filas[f].Length; x++)
			{
				// Row f goes to y = boardHeight - 1 - f, so with a board 8 high row 0 is y 7. That
				// is why the tests touch cells such as "2 7".
				char c = filas[f][x];
				// Any character that is not one of the special letters, digits included, falls
				// through to NormalPiece.
				PieceDefinition pd = c == 'H' ? pm.GetComponent<HorizontalPiece>() : c == 'V' ? pm.GetComponent<VerticalPiece>()
					: c == 'B' ? pm.GetComponent<BombPiece>() : c == 'F' ? pm.GetComponent<SpecialFive>() : c == 'S' ? pm.GetComponent<SpecialSix>()
					: c == 'T' ? pm.GetComponent<TreasurePiece>() : (PieceDefinition)pm.GetComponent<NormalPiece>();
				// Digits give their own colour, letters give colour 0, and '-' is skipped, so the
				// cell keeps whatever it already holds.
				if (c != '-') GM.board[x, GM.boardHeight - 1 - f].convertToSpecialNoDestroy(pd, char.IsDigit(c) ? c - '0' : 0);
			}
	}

	/// <summary>A full board with no line and no move (colour (x + 2y) mod 4), then the rows given laid over it.</summary>
	static void Fondo(params string[] filas)
	{
		string[] f = new string[GM.boardHeight];
		for (int y = 0; y < GM.boardHeight; y++)
			for (int x = 0; x < GM.boardWidth; x++) f[GM.boardHeight - 1 - y] += (char)('0' + (x + 2 * y) % 4);
		Poner(f);
		// The caller's rows are laid after the background, so they override it only where they
		// place pieces.
		Poner(filas);
	}

	static int Vacias()
	{
		int n = 0;
		// Counts cells that are not filled, so it has to be read before the board refills them.
		foreach (Board b in GM.board) if (!b.isFilled) n++;
		return n;
	}

	static int Dinero => GoogleManager.Instance.Progress.Dinero;

	[Fact]
	public void UnaLineaPuntuaYAlAcabarLosMovimientosGanaConEstrellasOroYProgreso()
	{
		Jugar(9, false);
		// The game has not started yet, so the rules panel is still showing.
		Assert.Equal("Get 5000 points.", Anfitrion.Buscar("Juego/UI/Reglas/Lista").transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
		Ordenes.Ejecutar("tecla Escape");
		Ordenes.Ejecutar("esperar 1");
		WinningConditions wc = GM.GetComponent<WinningConditions>();
		// The top row's background reads 2,3,0,1. Laying "11" gives 1,1,0,1, and a 1 sits at
		// (2,6). Swapping (2,6) with (2,7) makes 1,1,1,1, a four-line.
		Fondo("11", "--1");
		Ordenes.Ejecutar("tocar 2 6");
		Ordenes.Ejecutar("tocar 2 7");
		Ordenes.Ejecutar("esperar 1");
		Assert.Equal(1, GM.moves);
		// The four colour-1 pieces are counted in matchCount[1]. Cascades may add more.
		Assert.True(GM.score >= 80 && GM.matchCount[1] >= 4);
		int oro = Dinero;
		GM.score = 15020;
		// Using up every allowed move ends the level. 15020 reaches the three-star score, so the
		// gold added is level × stars, 9 × 3 = 27.
		GM.moves = wc.MovimientosPermitidos;
		Ordenes.Ejecutar("esperar 6");
		Assert.Equal(GameState.GameOver, GM.gameState);
		Assert.True(wc.VentanaVictoria.activeSelf);
		Assert.Equal(3, GoogleManager.Instance.Progress.GetLevelProgress(9).Stars);
		Assert.Equal(oro + 9 * 3, Dinero);
		// Drops replaced at the end: fewer than the slots, rolled in the same frame, then more again.
		DropManager dm = GM.GetComponent<DropManager>();
		int[] antes = { Inventario.Instance.Cantidad[263], Inventario.Instance.Cantidad[265] };
		dm.AsignarDrops(new[] { new Drop { ID = 263, Cantidad = 2, Probabilidad = 100 } });
		dm.GetDrop();
		Ordenes.Ejecutar("esperar 0.1");
		dm.AsignarDrops(new[] { new Drop { ID = 263, Cantidad = 2, Probabilidad = 100 }, new Drop { ID = 264, Cantidad = 1, Probabilidad = 100 }, new Drop { ID = 265, Cantidad = 1, Probabilidad = 100 } });
		dm.GetDrop();
		// Item 263 rises by 2 for each of the two rolls, so by 4 in all. Item 264 is not checked.
		Assert.Equal(new[] { antes[0] + 4, antes[1] + 1 }, new[] { Inventario.Instance.Cantidad[263], Inventario.Instance.Cantidad[265] });
		Ordenes.Ejecutar("pulsar GameManagerPanel Inicio");
		Ordenes.Ejecutar("esperar 1");
		Assert.True(Inventario.Instance.Mapa.activeSelf);

		// A score exactly at the first threshold meets the goal and wins one star.
		wc = Jugar(9);
		// A background with no lines means no cascade adds points, so the score stays exactly
		// 5000.
		Fondo();
		GM.score = 5000;
		GM.moves = wc.MovimientosPermitidos;
		Ordenes.Ejecutar("esperar 6");
		Assert.True(wc.VentanaVictoria.activeSelf);
		Assert.Equal(1, GoogleManager.Instance.Progress.GetLevelProgress(9).Stars);
	}

	[Fact]
	public void AlAcabarElTiempoSinLasMetasPierdeUnaVidaYMuestraLoQueFalta()
	{
		WinningConditions wc = Jugar(8);
		int vidas = GoogleManager.Instance.Progress.Vidas;
		// Moving timeKeeper forward lets the limit run out within the five seconds waited.
		wc.timeKeeper = 99;
		Ordenes.Ejecutar("esperar 5");
		Assert.True(wc.VentanaDerrota.activeSelf);
		Assert.Equal(vidas - 1, GoogleManager.Instance.Progress.Vidas);
		// The defeat window shows the remaining goal as text.
		Assert.Equal("45", wc.VentanaDerrota.GetComponent<VentanaFinal>().Caramelos.text);
		Assert.Equal(0, GoogleManager.Instance.Progress.GetLevelProgress(8).Stars);
	}

	[Fact]
	public void UnNivelTutorialAbreSuDialogoLaPrimeraVezYLasReglasDespues()
	{
		Jugar(1, false);
		Assert.True(Inventario.Instance.Dialogos.activeSelf);
		Assert.False(Anfitrion.Buscar("Juego").GetComponent<IniciarJuego>().Reglas.activeSelf);
		// Once level 1 has progress, replaying it opens the rules instead of the tutorial dialog.
		GoogleManager.Instance.Progress.SetLevelProgress(1, 1, 1);
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("pulsar GameManagerPanel RepetirNivel");
		Ordenes.Ejecutar("esperar 0.5");
		Assert.True(Anfitrion.Buscar("Juego").GetComponent<IniciarJuego>().Reglas.activeSelf);
	}

	[Fact]
	public void PausaRepetirYProximoNivelConSusPropiasCondiciones()
	{
		WinningConditions wc = Jugar(9);
		Ordenes.Ejecutar("pulsar GameManagerPanel Pausar");
		Assert.True(wc.MenuPausa.activeSelf);
		// Pausing stops game time and blocks swaps. Escape restores timeScale 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GM.canMove);
		// Saved so the test can show that a replayed level deals a different board.
		string tablero = GM.Tablero();
		Ordenes.Ejecutar("tecla Escape");
		Assert.False(wc.MenuPausa.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Ordenes.Ejecutar("pulsar GameManagerPanel RepetirNivel");
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 1");
		Assert.NotEqual(tablero, GM.Tablero());
		int oro = Dinero;
		GM.score = 10500;
		Ordenes.Ejecutar("esperar 20");
		Assert.Equal(2, GoogleManager.Instance.Progress.GetLevelProgress(9).Stars);
		// 10500 earns two stars here, so the gold added is 9 × 2 = 18.
		Assert.Equal(oro + 9 * 2, Dinero);
		Ordenes.Ejecutar("pulsar GameManagerPanel ProximoNivel");
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 1");
		wc = GM.GetComponent<WinningConditions>();
		// The next level's scene is index 10, and its conditions differ from level 9's: a time
		// limit and four ingredients, with no move limit.
		Assert.Equal(10, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.True(wc.TiempoLimite && wc.RecolectarIngredientes && !wc.LimiteMovimientos);
		Assert.Equal(4, wc.NumeroDeIngredientes);
	}

	[Fact]
	public void UnObjetoGastaEnergiaArrancaLaMaquinaYDevuelveMovimientos()
	{
		Jugar(9, false);
		Inventario ij = Inventario.Instance;
		// Two of item 4 are added, and one use leaves Cantidad[4] at 1.
		ij.AgregarObjeto(4, 2, 189007);
		ij.AsignarConsumible(0, new Item(ij.DataBase[4]));
		// Item buttons that show before the level's panel is found show their item all the same.
		IniciarJuego.Instance.UIJugando.SetActive(true);
		IniciarJuego.Instance.NivelJuego.transform.GetChild(0).GetComponent<WinningConditions>().UIObjetos.SetActive(true);
		Ordenes.Ejecutar("esperar 0.1");
		// Checked while the level is not yet started, with the panels forced on.
		Assert.Equal("Icono 4", Anfitrion.Buscar("Juego/UI/UIJugando/Objetos/Boton0/Fondo/Objeto").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 1");
		WinningConditions wc = GM.GetComponent<WinningConditions>();
		ij.Equipar(new Item(ij.DataBase[54]));
		ij.Equipar(new Item(ij.DataBase[49]));
		Ordenes.Ejecutar("esperar 1");
		// Child 1 of the button's background is its lock. It shows at first and is gone after 14
		// more seconds.
		GameObject candado = Anfitrion.Buscar("Juego/UI/UIJugando/Objetos/Boton0/Fondo").transform.GetChild(1).gameObject;
		Assert.True(candado.activeSelf);
		Ordenes.Ejecutar("esperar 14");
		Assert.False(candado.activeSelf);
		GM.moves = 10;
		int energia = wc.EnergiaActual;
		Ordenes.Ejecutar("pulsar Boton0 UsarObjeto");
		Ordenes.Ejecutar("esperar 0.5");
		Assert.True(wc.Maquina.GetBool("Fabricando"));
		Assert.True(wc.EnergiaActual < energia);
		Assert.Equal(1, ij.Cantidad[4]);
		Ordenes.Ejecutar("esperar 4");
		Assert.False(wc.Maquina.GetBool("Fabricando"));
		// When the machine stops, the item takes its Movimientos from the 10 moves that were set.
		Assert.Equal(10 - ij.DataBase[4].Movimientos, GM.moves);
	}

	[Fact]
	public void SinMovimientosElTableroSeMezclaConElAvisoQueCrece()
	{
		Jugar(9);
		Fondo();
		string tablero = GM.Tablero();
		// Clearing the flag makes the game check again for possible moves on the board Fondo laid,
		// which has none.
		GM.checkedPossibleMove = false;
		Ordenes.Ejecutar("esperar 0.6");
		GameObject aviso = Anfitrion.Buscar("NOMOREMOVES(Clone)");
		Assert.NotNull(aviso);
		// After 0.6 s the no-moves notice has grown to scale 2 (within two decimals).
		Assert.Equal(2f, aviso.transform.localScale.x, 2);
		Ordenes.Ejecutar("esperar 1");
		Assert.True(GM.checkedPossibleMove);
		Assert.NotEqual(tablero, GM.Tablero());
		// The shuffle leaves every cell filled.
		Assert.Equal(0, Vacias());
	}

	[Fact]
	public void UnCambioSinLineaVuelveAtras_YLasFormasDejanSusEspeciales()
	{
		Jugar(9);
		Fondo();
		string tablero = GM.Tablero();
		Ordenes.Ejecutar("tocar 0 7");
		Ordenes.Ejecutar("tocar 1 7");
		Ordenes.Ejecutar("esperar 1");
		Assert.Equal(tablero, GM.Tablero());
		// The background swap of (0,7) and (1,7) gives 3,2,0,1 with no line. The pieces swap back
		// and no move is counted.
		Assert.Equal(0, GM.moves);
		Ordenes.Ejecutar("esperar 2");
		// Four in a row: a row special on the swapped cell; five: a colour special; an L: a bomb.
		foreach (var (filas, tipo) in new (string[], Type)[] { (new[] { "11", "--1" }, typeof(HorizontalPiece)),
			(new[] { "11-11", "--1" }, typeof(SpecialFive)), (new[] { "1101", "--1", "--1" }, typeof(BombPiece)) })
		{
			Fondo(filas);
			// The bomb case swaps from (3,7), the others from (2,6).
			Ordenes.Ejecutar(tipo == typeof(BombPiece) ? "tocar 3 7" : "tocar 2 6");
			Ordenes.Ejecutar("tocar 2 7");
			Ordenes.Ejecutar("esperar 0.4");
			Assert.Contains(GM.board.Cast<Board>(), b => b.pd != null && b.pd.GetType() == tipo);
			Ordenes.Ejecutar("esperar 2");
		}
	}

	[Fact]
	public void LosEspecialesLimpianFilaColumnaAreaColorOTodo()
	{
		Jugar(9);
		foreach (var (especial, vacias) in new[] { ("H", 8), ("V", 8), ("B", 9), ("S", 64) })
		{
			// The three empty rows lay nothing, so the special goes to x 3 of the fourth row from
			// the top, which is board[3,4] on an 8-high board.
			Fondo("", "", "", "---" + especial);
			GM.board[3, 4].forceDestroyBox();
			// On an 8 × 8 board: a row or column clears 8 cells, the bomb a 3 × 3 area of 9, and
			// SpecialSix all 64.
			Assert.Equal(vacias, Vacias());
			Ordenes.Ejecutar("esperar 3");
		}
		Fondo("F");
		// Cleared so that matchCount[3] counts only this swap.
		Array.Clear(GM.matchCount);
		Ordenes.Ejecutar("tocar 0 7");
		Ordenes.Ejecutar("tocar 1 7");
		Ordenes.Ejecutar("esperar 0.25");
		// The colour of the piece it was swapped with (3): its sixteen pieces and the special itself.
		Assert.Equal(17, Vacias());
		// Under (x + 2y) mod 4 each colour fills 16 of the 64 cells.
		Assert.Equal(16, GM.matchCount[3]);
	}

	[Fact]
	public void LaCremaSeGastaPorSuDurabilidad()
	{
		WinningConditions wc = Jugar(7);
		Assert.Equal(20, wc.CremasRestantes);
		Fondo();
		Assert.NotNull(Anfitrion.Buscar("Nivel/GameManagerPanel/Panel 3,3/Crema"));
		GM.board[3, 3].forceDestroyBox();
		// The first hit leaves the cream at (3,3) with durability 1. The second hit removes it.
		Assert.Equal(1, GM.board[3, 3].panel.pi[0].durability);
		Ordenes.Ejecutar("esperar 2");
		GM.board[3, 3].forceDestroyBox();
		Assert.Empty(GM.board[3, 3].panel.pi);
		Ordenes.Ejecutar("esperar 2");
		Assert.Equal(GM.board.Cast<Board>().Sum(b => b.panel.pi.Sum(i => i.durability)), wc.CremasRestantes);
		// Two hits take at least 2 from 20. Cascades may take more.
		Assert.True(wc.CremasRestantes <= 18);
		Assert.Null(Anfitrion.Buscar("Nivel/GameManagerPanel/Panel 3,3/Crema"));
	}

	[Fact]
	public void ElIngredienteQueLlegaAbajoSeRecoge()
	{
		WinningConditions wc = Jugar(5);
		Fondo();
		GM.board[0, 1].convertToSpecialNoDestroy(GM.pieceManager.GetComponent<TreasurePiece>(), 0);
		GamePiece ingrediente = GM.board[0, 1].piece;
		// The ingredient was placed by hand, so it is added to treasureList so that it counts when
		// collected.
		wc.treasureList.Add(ingrediente);
		// Clearing the cell below lets the ingredient fall into the bottom row, where it is
		// collected.
		GM.board[0, 0].forceDestroyBox();
		Ordenes.Ejecutar("esperar 2");
		Assert.Equal(1, wc.treasuresCollected);
		Assert.DoesNotContain(ingrediente, wc.treasureList);
		Assert.Null(ingrediente.pd);
		Assert.Equal(1f, wc.Ingredientes[0].ValorActual);
		Ordenes.Ejecutar("esperar 4");
		// The bar's text reaches "100%" only after its animation, hence the extra wait.
		Assert.Equal("100%", wc.Ingredientes[0].Texto.text);
	}

	[Fact]
	public void SiLosEspecialesFinalesAlcanzanLaMetaElNivelTerminaUnaVez()
	{
		WinningConditions wc = Jugar(9);
		Fondo("H");
		int oro = Dinero;
		GM.score = 4980;
		GM.moves = wc.MovimientosPermitidos;
		// The row special left on the board fires at the end and lifts 4980 past 5000. Gold goes
		// up by 9 × 1 only once, so the level ends a single time.
		Ordenes.Ejecutar("esperar 10");
		Assert.True(wc.VentanaVictoria.activeSelf);
		Assert.Equal(oro + 9, Dinero);

		// The same when the time limit ends it; no moves while it finalizes.
		wc = Jugar(22);
		Fondo("H");
		oro = Dinero;
		GM.score = 9980;
		wc.timeKeeper = 150;
		Ordenes.Ejecutar("esperar 1.2");
		// While the end is being played out, swaps are blocked.
		Assert.False(GM.canMove);
		Ordenes.Ejecutar("esperar 10");
		Assert.True(wc.VentanaVictoria.activeSelf);
		Assert.Equal(oro + 22, Dinero);
	}

	[Fact]
	public void ElTiempoQueSobraSeVuelveEspecialesQuePuntuan()
	{
		WinningConditions wc = Jugar(22);
		GM.score = 30020;
		wc.timeKeeper = 140;
		// Within 1.5 s the leftover time has turned into specials on the board.
		Ordenes.Ejecutar("esperar 1.5");
		Assert.Contains(GM.board.Cast<Board>(), b => b.pd != null && b.pd.isSpecial);
		Ordenes.Ejecutar("esperar 10");
		Assert.True(wc.VentanaVictoria.activeSelf);
		// The saved score is higher than the score that was set, because those specials add
		// points.
		Assert.True(GoogleManager.Instance.Progress.GetLevelProgress(22).Score > 30020);
	}

	[Fact]
	public void ElApagonDelRivalQuitaLosPuntosDeSusEspecialesHastaQueElTableroSeAsienta()
	{
		Jugar(9);
		Fondo("H");
		GM.CambiarEstadoScore();
		GM.board[0, 7].forceDestroyBox();
		// After CambiarEstadoScore, firing the row special at (0,7) leaves the score at 0.
		Assert.Equal(0, GM.score);
		Ordenes.Ejecutar("esperar 3");
		Fondo("11", "--1");
		Ordenes.Ejecutar("tocar 2 6");
		Ordenes.Ejecutar("tocar 2 7");
		Ordenes.Ejecutar("esperar 1");
		// Once the board has settled, an ordinary four-line scores again.
		Assert.True(GM.score >= 80);
	}

	[Fact]
	public void UnCarameloCongelanteCuentaAtrasYCongelaElTablero()
	{
		WinningConditions wc = Jugar(6);
		// Waits up to 35 s for the freeze to begin, checking once a second.
		for (int i = 0; i < 35 && !wc.PanelCongelado.GetBool("Congelar"); i++) Ordenes.Ejecutar("esperar 1");
		Ordenes.Ejecutar("esperar 0.1");
		Assert.False(GM.canMove);
		Assert.Equal(1f, wc.PantallaCongelar.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount);
		// Each freeze lasts TiempoDescongelar; another candy may freeze the board again meanwhile.
		for (int i = 0; i < 40 && wc.PanelCongelado.GetBool("Congelar"); i++) Ordenes.Ejecutar("esperar 1");
		Assert.True(GM.canMove);
	}
}
