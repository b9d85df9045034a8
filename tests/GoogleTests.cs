/*
 * Starts the game's scene through text commands and checks the Google sign-in, the save files,
 * lives and leaderboards afterwards. Each test begins with JuegoNuevo, which points JUEGO_DATOS at
 * a new temporary folder and starts signed out, so tests share no files. Local, Nube and Tablero
 * build paths inside that folder, and Foto and CambiarGuardado read or edit those files directly
 * between starts. A restart goes through InicioTests.Iniciar, which loads scene 0 again on the
 * same folder, so each start reads what the one before it wrote.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using DataManager.GameLogic;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>Save data, Google sign-in, cloud saves, leaderboards and lives, then their rules.</summary>
public class GoogleTests : IDisposable
{
	/// <summary>
	/// Set by JuegoNuevo, and Local, Nube and Tablero build their paths from it, so they can only
	/// be used after JuegoNuevo has run.
	/// </summary>
	string datos;

	/// <summary>
	/// xUnit calls this after every test, so a signed-in session or the player name from one test
	/// does not carry into the next.
	/// </summary>
	public void Dispose()
	{
		PlayGamesPlatform.Instance.SignOut();
		Environment.SetEnvironmentVariable("JUEGO_JUGADOR", null);
	}

	/// <summary>A fresh data folder, the language chosen and the new game's save written.</summary>
	void JuegoNuevo()
	{
		// Each call makes a new folder, so nothing saved by an earlier test, or by an earlier call
		// in the same test, is found.
		datos = Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("JUEGO_DATOS", datos);
		Environment.SetEnvironmentVariable("JUEGO_JUGADOR", "Ana");
		// Signing out before the start makes the game always begin signed out, whatever the last
		// test left.
		PlayGamesPlatform.Instance.SignOut();
		InicioTests.Iniciar();
		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		// The wait lets the scene run frames, so the first notice is open and the save written
		// before the tests look.
		Ordenes.Ejecutar("esperar 2");
	}

	string Local { get { return Path.Combine(datos, "Data.dt"); } }
	/// <summary>
	/// The cloud copy is kept under the player's name, so this path depends on JUEGO_JUGADOR being
	/// "Ana" as set above.
	/// </summary>
	string Nube { get { return Path.Combine(datos, "Google", "Partidas", "Ana", "Data"); } }

	static int Foto(string archivo)
	{
		// The avatar index stored under "Foto"; in these tests a save with no avatar chosen holds
		// -1.
		return (int)JsonNode.Parse(File.ReadAllText(archivo))["Foto"];
	}

	/// <summary>Changes the saved lives before the next start.</summary>
	void CambiarGuardado(int vidas, double segundosDesdeUltimaVida)
	{
		// Needs the local save to exist already. The file is rewritten in place, so the next
		// InicioTests.Iniciar reads these lives.
		JsonNode d = JsonNode.Parse(File.ReadAllText(Local));
		d["Vidas"] = vidas;
		// Written with DateTime.ToString in the current culture and read back with DateTime.Parse
		// in the same culture.
		d["UltimaVida"] = DateTime.Now.AddSeconds(-segundosDesdeUltimaVida).ToString();
		File.WriteAllText(Local, d.ToJsonString());
	}

	static void ElegirAvatar()
	{
		Ordenes.Ejecutar("pulsar Inventario AbrirSeleccionAvatar");
		// Picks the first avatar in the list, which the tests then read back as Foto 0.
		Ordenes.Ejecutar("pulsar Avatares/Lista/Avatar SeleccionarAvatar");
	}

	/// <summary>
	/// The first start opens a dialogue and writes Data.dt at once. After Equipamentosbasicos and
	/// Guardar, a restart on the same folder shows no dialogue and energy 100, so the saved state
	/// was loaded rather than a new game.
	/// </summary>
	[Fact]
	public void UnJuegoNuevoEscribeSuGuardadoYElSiguienteInicioLoCarga()
	{
		JuegoNuevo();
		Assert.True(Inventario.Instance.Dialogos.activeSelf);
		Assert.True(File.Exists(Local));
		Ordenes.Ejecutar("pulsar Inventario Equipamentosbasicos");
		Ordenes.Ejecutar("pulsar Inventario Guardar");

		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 2");
		Assert.False(Inventario.Instance.Dialogos.activeSelf);
		Assert.Equal(100, Inventario.Instance.Estatus.Energia);
	}

	/// <summary>Level n chosen on the map (the levels before it with three stars) and its game started.</summary>
	static WinningConditions Jugar(int n)
	{
		// Three stars on each earlier level opens the lock on level n, so ElegirNivel is accepted.
		// For n = 1 the loop does nothing; for n = 9, levels 1 to 8 get score 1 and 3 stars.
		for (int i = 1; i < n; i++) GoogleManager.Instance.Progress.SetLevelProgress(i, 1, 3);
		Ordenes.Ejecutar("pulsar Nivel" + n + " ElegirNivel");
		Ordenes.Ejecutar("pulsar Inventario CambiarNivel");
		Ordenes.Ejecutar("esperar 0.5");
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 1");
		// JMFUtils.gm exists only once the level has loaded, which is why the waits come first.
		return JMFUtils.gm.GetComponent<WinningConditions>();
	}

	[Fact]
	public void UnNivelSinTerminarCuestaUnaVidaEnElMapaYLasVidasVuelvenCada15Minutos()
	{
		JuegoNuevo();
		Jugar(1);
		// Going back to the map with Inicio before the level ends is what costs the life: 10
		// becomes 9, on screen and in the save.
		Ordenes.Ejecutar("pulsar GameManagerPanel Inicio");
		Ordenes.Ejecutar("esperar 1.5");
		Assert.Equal("9", Anfitrion.Buscar("Canvas/DatosUI").GetComponent<DatosUI>().Vidas.text);
		Assert.Equal(9, (int)JsonNode.Parse(File.ReadAllText(Local))["Vidas"]);

		// 7 lives, 2000 s since the last life: two come back and the other 200 s count toward the next.
		CambiarGuardado(7, 2000);
		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 1.5");
		Assert.Equal(9, GoogleManager.Instance.Progress.Vidas);
		JsonNode d = JsonNode.Parse(File.ReadAllText(Local));
		Assert.Equal(9, (int)d["Vidas"]);
		// Two lives took 2 × 900 = 1800 of the 2000 s, so the stored time moves forward to 200 s
		// ago; the range leaves room for the waits.
		Assert.InRange((DateTime.Now - DateTime.Parse((string)d["UltimaVida"])).TotalSeconds, 199, 203);

		// The time of the last life is read back: a restart gives nothing more.
		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 1.5");
		Assert.Equal(9, GoogleManager.Instance.Progress.Vidas);
	}

	[Fact]
	public void LasVidasNoPasanDeDiezYLasIlimitadasNoSeMuestran()
	{
		JuegoNuevo();
		// 5000 s would return 5 lives (5000 / 900 = 5.5), but the count stops at 10.
		CambiarGuardado(9, 5000);
		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 1.5");
		Assert.Equal(10, GoogleManager.Instance.Progress.Vidas);

		// With unlimited lives on, the lives counter is gone from DatosUI after one frame, so
		// Buscar finds nothing.
		GoogleManager.Instance.Progress.VidasIlimitadas = true;
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Null(Anfitrion.Buscar("Canvas/DatosUI/Vidas"));
	}

	[Fact]
	public void ConectadoMuestraElNombreGuardaEnLaNubeYDesconectarBorraLoLocal()
	{
		JuegoNuevo();
		// The first press signs in under the JUEGO_JUGADOR name and shows it, and the avatar
		// chosen next goes straight to the cloud save.
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Equal("Ana", Inventario.Instance.Nombre.text);
		Assert.True(Inventario.Instance.Nombre.transform.parent.gameObject.activeSelf);
		ElegirAvatar();
		Assert.Equal(0, Foto(Nube));

		// The second press signs out. The local progress starts over (Foto -1, the first notice
		// open again), while the cloud copy keeps avatar 0.
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		Ordenes.Ejecutar("esperar 2");
		Assert.False(GoogleManager.Instance.Authenticated);
		Assert.False(Inventario.Instance.Nombre.transform.parent.gameObject.activeSelf);
		Assert.Equal(-1, GoogleManager.Instance.Progress.Foto);
		Assert.True(Inventario.Instance.Dialogos.activeSelf);
		Assert.Equal(0, Foto(Nube));
	}

	/// <summary>The cloud holds avatar 0, the local save (played signed out) none: signing in opens notice 2.</summary>
	void Conflicto(string eleccion)
	{
		// First pass: signed in, avatar 0 goes to the cloud. Then signed out, which empties the
		// local data, and Escape closes the notice that opens.
		JuegoNuevo();
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		ElegirAvatar();
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		Ordenes.Ejecutar("esperar 2");
		Ordenes.Ejecutar("tecla Escape");

		// After the restart the game is played signed out. Signing in now finds a cloud save that
		// differs from the local one, so DatosServidor holds it until notice 2 is answered.
		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 1");
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		Ordenes.Ejecutar("esperar 0.1");
		Assert.True(Inventario.Instance.Dialogos.activeSelf);
		Assert.NotEqual(string.Empty, GoogleManager.Instance.DatosServidor);
		Assert.Equal(-1, Foto(Local));
		// Pressing Nube or Local on NubeLocal settles the difference. After that DatosServidor is
		// empty again and the dialogue is closed.
		Ordenes.Ejecutar("pulsar NubeLocal " + eleccion);
		Ordenes.Ejecutar("esperar 1.5");
		Assert.False(Inventario.Instance.Dialogos.activeSelf);
		Assert.Equal(string.Empty, GoogleManager.Instance.DatosServidor);
	}

	[Fact]
	public void ElConflictoConLaNubeSeResuelveEnAmbosSentidos()
	{
		// Nube copies the cloud's avatar 0 into the game and the local file. Local pushes the
		// local -1 to the cloud. The second call starts from a new folder, and so from a new cloud
		// path, so the two halves do not share files.
		Conflicto("Nube");
		Assert.Equal(0, GoogleManager.Instance.Progress.Foto);
		Assert.Equal(0, Foto(Local));

		Conflicto("Local");
		Assert.Equal(-1, GoogleManager.Instance.Progress.Foto);
		Assert.Equal(-1, Foto(Nube));
	}

	[Fact]
	public void ReiniciarRecargaLoGuardadoYBorrarDatosEmpiezaDeCero()
	{
		JuegoNuevo();
		Ordenes.Ejecutar("pulsar Inventario Equipamentosbasicos");
		Ordenes.Ejecutar("pulsar Inventario Guardar");
		// ReiniciarJuego reloads the last save, so the energy from Equipamentosbasicos (100) is
		// back.
		Ordenes.Ejecutar("pulsar Inventario ReiniciarJuego");
		Ordenes.Ejecutar("esperar 0.5");
		Assert.Equal(100, Inventario.Instance.Estatus.Energia);

		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		ElegirAvatar();
		Ordenes.Ejecutar("esperar 1");
		// BorrarDatos while signed in empties both the local and the cloud save (Foto -1 in each)
		// and sets energy to 0, but keeps the sign-in name. A restart keeps that empty state.
		Ordenes.Ejecutar("pulsar Inventario BorrarDatos");
		Ordenes.Ejecutar("esperar 2");
		Assert.Equal(0, Inventario.Instance.Estatus.Energia);
		Assert.True(Inventario.Instance.Dialogos.activeSelf);
		Assert.Equal("Ana", Inventario.Instance.Nombre.text);
		Assert.Equal(-1, Foto(Local));
		Assert.Equal(-1, Foto(Nube));

		InicioTests.Iniciar();
		Ordenes.Ejecutar("esperar 2");
		Assert.Equal(0, Inventario.Instance.Estatus.Energia);
	}

	/// <summary>The leaderboard's file as the stand-in keeps it: one "player&lt;TAB&gt;score" a line.</summary>
	string Tablero(string id)
	{
		// Creates Google/Tableros under datos if it is missing and returns "<id>.txt" inside it.
		// Tests write rows there before the game reads them, and read them after the game reports.
		return Path.Combine(Directory.CreateDirectory(Path.Combine(datos, "Google", "Tableros")).FullName, id + ".txt");
	}

	/// <summary>The three rows of a world panel: "#n: name" with the score as child 0.</summary>
	static void TresMejores(GameObject mundial, params string[] esperado)
	{
		// esperado alternates label and score, so row i reads entries 2i and 2i+1. Only the first
		// three children are checked.
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(esperado[2 * i], mundial.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal(esperado[2 * i + 1], mundial.transform.GetChild(i).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		}
	}

	[Fact]
	public void ElMenuDelNivelMuestraLosTresMejoresYAbrirTablerosLaLista()
	{
		JuegoNuevo();
		GoogleManager.Instance.Progress.SetLevelProgress(1, 1500, 2);
		// The rows are not in score order. The menu must sort them high to low, so Ana's own 1500
		// comes third behind 3000 and 2200.
		File.WriteAllText(Tablero(GD.leaderboard_level_01), "Ana\t1500\nEva\t3000\nMax\t900\nLuis\t2200\n");
		Ordenes.Ejecutar("tecla Escape");
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		Ordenes.Ejecutar("pulsar Nivel1 ElegirNivel");
		Ordenes.Ejecutar("esperar 0.1");

		TresMejores(Anfitrion.Buscar("Canvas/MenuNivel/Puntuacion/Mundial"), "#1: Eva", "3000", "#2: Luis", "2200", "#3: Ana", "1500");

		StringWriter salida = new StringWriter();
		// Console.Out is put back in finally, so a failing command does not leave later output
		// going into the StringWriter.
		TextWriter consola = Console.Out;
		Console.SetOut(salida);
		try { Ordenes.Ejecutar("pulsar Inventario AbrirTableros"); }
		finally { Console.SetOut(consola); }
		// AbrirTableros prints the whole list, so the fourth row, left out of the menu, can be
		// found in the captured text.
		Assert.Contains("#4 Max 900", salida.ToString());
	}

	[Fact]
	public void UnaVictoriaConectadoReportaLaPuntuacionYLaVentanaMuestraLosTresMejores()
	{
		JuegoNuevo();
		File.WriteAllText(Tablero(GD.leaderboard_level_09), "Eva\t9000\nMax\t2000\nLuis\t5500\n");
		Ordenes.Ejecutar("tecla Escape");
		Ordenes.Ejecutar("pulsar Inventario ConectarGoogle");
		WinningConditions wc = Jugar(9);
		// Score 6000 with every allowed move used ends the level. The 6 s wait covers the ending
		// until the victory window opens.
		JMFUtils.gm.score = 6000;
		JMFUtils.gm.moves = wc.MovimientosPermitidos;
		Ordenes.Ejecutar("esperar 6");
		Assert.True(wc.VentanaVictoria.activeSelf);
		Assert.Contains("Ana\t6000", File.ReadAllText(Tablero(GD.leaderboard_level_09)));
		// The reported 6000 lands between Eva's 9000 and Luis's 5500, which pushes Max's 2000 out
		// of the top three.
		TresMejores(wc.Mundial, "#1: Eva", "9000", "#2: Ana", "6000", "#3: Luis", "5500");
		// The cloud save's Progress array is indexed by level number, so entry 9 is level 9.
		Assert.Equal(6000, (int)JsonNode.Parse(File.ReadAllText(Nube))["Progress"][9]["Score"]);
	}
}

/// <summary>
/// Tests GameProgress on its own, with no scene: a level keeps its best score and its best stars
/// separately, and index 0 holds the sums over all levels.
/// </summary>
public class ProgresoNivelesTests
{
	[Fact]
	public void SetLevelProgressGuardaLoMejorYElIndiceCeroLosTotales()
	{
		GameProgress progreso = new GameProgress();
		progreso.SetLevelProgress(1, 900, 3);
		progreso.SetLevelProgress(1, 1200, 1);
		progreso.SetLevelProgress(4, 500, 2);
		// Level 1: score max(900, 1200) = 1200 and stars max(3, 1) = 3. Index 0 then sums 1200 +
		// 500 = 1700 and 3 + 2 = 5.
		Assert.Equal(1200, progreso.GetLevelProgress(1).Score);
		Assert.Equal(3, progreso.GetLevelProgress(1).Stars);
		Assert.Equal(1700, progreso.GetLevelProgress(0).Score);
		Assert.Equal(5, progreso.GetLevelProgress(0).Stars);
	}
}
