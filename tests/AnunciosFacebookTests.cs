/*
 * Drives the game as a player would, through Ordenes.Ejecutar commands (pulsar, esperar, tecla,
 * tocar), and checks rewarded ads, Facebook invites and shares, and skipping a lost level by
 * watching an ad. Each test starts with Iniciar, which sets the data folder, the ad answer and the
 * seed through environment variables before scene 0 starts. Dispose clears the ad answer and seed
 * and ends any Facebook session, so the next test does not inherit them. Level tests go through
 * Empezar and then Jugar, which reads the board as text, finds a swap that makes a line with
 * Jugada and Linea, and taps its two cells. Results are read from the live game objects and from
 * files written under the data folder.
 */
using System;
using System.IO;
using DataManager.GameLogic;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>Facebook and rewarded ads through the ejemplo's scenes, then their branches.</summary>
public class AnunciosFacebookTests : IDisposable
{
	/// <summary>
	/// JUEGO_DATOS is left set, as every Iniciar points it at a new folder anyway.
	/// </summary>
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("JUEGO_ANUNCIO", null);
		Environment.SetEnvironmentVariable("JUEGO_SEMILLA", null);
		FB.LogOut();
	}

	/// <summary>A fresh start of scene 0 with the language chosen, the ads stand-in answering as ajuste says.</summary>
	static string Iniciar(string ajuste = null, int semilla = 1)
	{
		// Each start gets a new temporary folder, so saves and Facebook files from an earlier test
		// cannot be read back. The path is returned for the tests that inspect those files.
		string datos = Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("JUEGO_DATOS", datos);
		// A null ajuste removes the variable, and the tests treat that as an ad watched to the
		// end. "Skipped", "Failed" and "NoListo" pick the other answers.
		Environment.SetEnvironmentVariable("JUEGO_ANUNCIO", ajuste);
		// The seed makes the game's random draws repeat: with seed 1 the map ad pays 700 coins, 4
		// gives an item, and 8 gives premium coins.
		Environment.SetEnvironmentVariable("JUEGO_SEMILLA", semilla.ToString());
		// Logging out before the scene starts means the Invitar test begins with no session.
		FB.LogOut();
		InicioTests.Iniciar();
		// Language index 1 is the one whose texts the asserts expect, such as "700 Coins",
		// "Shared." and Nombre[1].
		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		return datos;
	}

	static UnityADSManager Ads { get { return Inventario.Instance.ADSManager; } }

	/// <summary>Opens that level from the map and starts it, past its intro dialogue when it has one.</summary>
	static void Empezar(int nivel)
	{
		Ordenes.Ejecutar("pulsar Nivel" + nivel + " ElegirNivel");
		Ordenes.Ejecutar("pulsar Inventario CambiarNivel");
		// Three rounds of three seconds each, closing the intro dialogue with Escape whenever it
		// is open, so a dialogue that appears late is still dismissed.
		for (int i = 0; i < 3; i++)
		{
			Ordenes.Ejecutar("esperar 3");
			if (Inventario.Instance.Dialogos.activeSelf) Ordenes.Ejecutar("tecla Escape");
		}
		Ordenes.Ejecutar("pulsar Juego IniciarPartida");
		Ordenes.Ejecutar("esperar 3");
	}

	/// <summary>Plays up to n swaps that make a line, as a player would with tocar.</summary>
	static void Jugar(int n)
	{
		// The loop stops early once the victory or defeat window is showing, so n is only an upper
		// bound.
		for (int k = 0; k < n && !Inventario.Instance.WC.VentanaVictoria.activeSelf && !Inventario.Instance.WC.VentanaDerrota.activeSelf; k++)
		{
			// Tablero gives one text row per board row, top row first. So f[7 - y] makes y = 0 the
			// bottom row, and b[x, y] is column x, row y. The board is taken to be 8 by 8.
			string[] f = JMFUtils.gm.Tablero().Split('\n', StringSplitOptions.RemoveEmptyEntries);
			char[,] b = new char[8, 8];
			for (int x = 0; x < 8; x++) for (int y = 0; y < 8; y++) b[x, y] = f[7 - y][x];
			int[] m = Jugada(b);
			// With no swap found the board may still be settling, so one second passes and the
			// attempt still counts toward n.
			if (m == null) { Ordenes.Ejecutar("esperar 1"); continue; }
			Ordenes.Ejecutar("tocar " + m[0] + " " + m[1]);
			Ordenes.Ejecutar("tocar " + m[2] + " " + m[3]);
			Ordenes.Ejecutar("esperar 2");
		}
	}

	/// <summary>
	/// Tries every cell from the bottom-left, row by row, against its right and upper neighbour. It
	/// returns the first swap {x, y, x2, y2} after which either cell is in a line, or null if there
	/// is none. Example: with bottom row "1121", swapping (2,0) and (3,0) puts a 1 beside two 1s,
	/// so {2, 0, 3, 0} comes back unless an earlier pair already works.
	/// </summary>
	static int[] Jugada(char[,] b)
	{
		for (int y = 0; y < 8; y++)
			for (int x = 0; x < 8; x++)
				foreach (int[] d in new[] { new[] { 1, 0 }, new[] { 0, 1 } })
				{
					int x2 = x + d[0], y2 = y + d[1];
					// Cells whose character is not a digit are never swapped. The bounds check
					// comes first, so b is never indexed past 7.
					if (x2 > 7 || y2 > 7 || !char.IsDigit(b[x, y]) || !char.IsDigit(b[x2, y2])) continue;
					(b[x, y], b[x2, y2]) = (b[x2, y2], b[x, y]);
					// The swap is undone on the next line, so b is as read before the next pair is
					// tried.
					bool linea = Linea(b, x, y) || Linea(b, x2, y2);
					(b[x, y], b[x2, y2]) = (b[x2, y2], b[x, y]);
					if (linea) return new[] { x, y, x2, y2 };
				}
		return null;
	}

	/// <summary>
	/// Counts the run of equal characters through (x, y) along the row and along the column, the
	/// cell itself included. Three or more in either direction makes a line.
	/// </summary>
	static bool Linea(char[,] b, int x, int y)
	{
		int h = 1, v = 1;
		for (int i = x - 1; i >= 0 && b[i, y] == b[x, y]; i--) h++;
		for (int i = x + 1; i < 8 && b[i, y] == b[x, y]; i++) h++;
		for (int j = y - 1; j >= 0 && b[x, j] == b[x, y]; j--) v++;
		for (int j = y + 1; j < 8 && b[x, j] == b[x, y]; j++) v++;
		return h >= 3 || v >= 3;
	}

	/// <summary>Wins level 1 (20 moves, 1000 points) by playing it, which opens level 2 (90 seconds).</summary>
	static void GanarNivel1()
	{
		// Twenty swaps match the level's 20 moves. The win rests on the seed-1 board giving enough
		// lines for 1000 points.
		Empezar(1);
		Jugar(20);
		Ordenes.Ejecutar("esperar 3");
		Assert.True(Inventario.Instance.WC.VentanaVictoria.activeSelf);
	}

	/// <summary>Lets level 2's time run out after n swaps: a loss.</summary>
	static void PerderNivel2(int n)
	{
		Jugar(n);
		// Ninety-five seconds goes past level 2's 90-second limit, whatever time the swaps used.
		Ordenes.Ejecutar("esperar 95");
		Assert.True(Inventario.Instance.WC.VentanaDerrota.activeSelf);
	}

	static string TextoBotonCompartir()
	{
		// Walks fixed child indices of the victory window down to the share button's label, so
		// reordering that window's children breaks this lookup.
		return Inventario.Instance.WC.VentanaVictoria.transform.GetChild(5).GetChild(2).GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text;
	}

	static string Invitaciones(string datos)
	{
		string f = Path.Combine(datos, "Facebook", "Invitaciones.txt");
		// A missing file reads as empty text, so a test expecting one invitation fails on the
		// count instead of throwing.
		return File.Exists(f) ? File.ReadAllText(f) : "";
	}

	[Fact]
	public void UnAnuncioVistoEnElMapaDaOroYLoMuestra()
	{
		Iniciar();
		Assert.True(Ads.BotonRegalo.activeSelf);

		Ordenes.Ejecutar("pulsar UnityADSManager MostrarADS");
		Assert.Equal(700, GoogleManager.Instance.Progress.Dinero);
		Assert.True(Ads.ObjetoAdquirido.activeSelf);
		Assert.Equal("700 Coins", Ads.Premio.text);
		Assert.False(Ads.BotonRegalo.activeSelf);
		Assert.False(Ads.MostrandoAnuncio);
	}

	[Fact]
	public void ElPremioPuedeSerUnObjetoOPremium()
	{
		Iniciar(null, 4);
		Ordenes.Ejecutar("pulsar UnityADSManager MostrarADS");
		int id = Ads.ObjetoRecivido.ID;
		Assert.StartsWith(Inventario.Instance.DataBase[id].Nombre[1] + "<color=#ffffffff> x5", Ads.Premio.text);
		Assert.Equal(5, Inventario.Instance.Cantidad[id]);

		// Iniciar again in the same test starts over with a new folder, so the seed-8 draw begins
		// from zero premium coins.
		Iniciar(null, 8);
		Ordenes.Ejecutar("pulsar UnityADSManager MostrarADS");
		Assert.Equal(5, GoogleManager.Instance.Progress.AmeshaCoin);
		Assert.Equal("5 WelvaviaCoint", Ads.Premio.text);
		Assert.True(Ads.ObjetoAdquirido.activeSelf);
	}

	[Theory]
	[InlineData("Skipped")]
	[InlineData("Failed")]
	public void UnAnuncioSaltadoOFallidoNoDaNadaYOcultaElRegalo(string ajuste)
	{
		Iniciar(ajuste);
		Assert.True(Ads.BotonRegalo.activeSelf);

		Ordenes.Ejecutar("pulsar UnityADSManager MostrarADS");
		// Even an ad that is skipped or fails hides the gift button.
		Assert.False(Ads.BotonRegalo.activeSelf);
		Assert.False(Ads.ObjetoAdquirido.activeSelf);
		Assert.Equal(0, GoogleManager.Instance.Progress.Dinero);
		Assert.Equal(0, GoogleManager.Instance.Progress.AmeshaCoin);
	}

	[Fact]
	public void SinAnuncioListoNoHayRegalo()
	{
		Iniciar("NoListo");
		// Six seconds pass first, so the hidden button is checked after the game has had time to
		// look for a ready ad.
		Ordenes.Ejecutar("esperar 6");
		Assert.False(Ads.BotonRegalo.activeSelf);

		Ordenes.Ejecutar("pulsar UnityADSManager MostrarADS");
		Assert.False(Ads.ObjetoAdquirido.activeSelf);
		Assert.Equal(0, GoogleManager.Instance.Progress.Dinero);
	}

	[Fact]
	public void InvitarSinSesionConectaYEnviaLaInvitacionUnaVez()
	{
		string datos = Iniciar();
		Ordenes.Ejecutar("pulsar Facebook Invitar");
		Assert.True(FB.IsLoggedIn);
		// After a second, exactly one invitation line must exist: the login done on the way must
		// not send it twice.
		Ordenes.Ejecutar("esperar 1");
		Assert.Single(Invitaciones(datos).Split('\n', StringSplitOptions.RemoveEmptyEntries));
		Assert.Contains("https://fb.me/juego", Invitaciones(datos));
	}

	[Fact]
	public void InvitarConSesionEnviaEnseguida()
	{
		string datos = Iniciar();
		Ordenes.Ejecutar("pulsar Facebook Conectarse");
		Ordenes.Ejecutar("pulsar Facebook Invitar");
		Assert.Contains("https://fb.me/juego", Invitaciones(datos));
	}

	[Fact]
	public void CompartirUnaVictoriaCapturaYSubeLaImagenConSuDescripcion()
	{
		string datos = Iniciar();
		GanarNivel1();

		// The first press opens the share menu with the screen capture as its image; the second
		// press shares it.
		Ordenes.Ejecutar("pulsar GameManagerPanel Compartir");
		Assert.True(IniciarJuego.Instance.MenuCompartir.activeSelf);
		Assert.Same(FacebookAdmin.Instance.Captura, IniciarJuego.Instance.MenuCompartir.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite.texture);

		Ordenes.Ejecutar("pulsar GameManagerPanel Compartir");
		// 0.2 seconds of game time lets the share answer arrive before the state is checked.
		Ordenes.Ejecutar("esperar 0.2");
		Assert.True(FB.IsLoggedIn);
		Assert.False(IniciarJuego.Instance.MenuCompartir.activeSelf);
		Assert.Equal(EstadoCompartir.Compartido, Inventario.Instance.WC.Compartido);
		Assert.Equal("Shared.", TextoBotonCompartir());
		Assert.Single(Directory.GetFiles(Path.Combine(datos, "Facebook"), "foto_*.jpg"));
		Assert.Equal("Nivel superado", File.ReadAllText(Directory.GetFiles(Path.Combine(datos, "Facebook"), "foto_*.txt")[0]));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CompartirCanceladoOFallidoMuestraFalloYSePuedeReintentar(bool cancelado)
	{
		string datos = Iniciar();
		GanarNivel1();
		Ordenes.Ejecutar("pulsar Facebook Conectarse");
		Ordenes.Ejecutar("pulsar GameManagerPanel Compartir");
		// This is set after the menu opened, so only the share itself fails: as cancelled when
		// cancelado is true, otherwise as an error.
		FB.FallarSiguienteEnPrueba(cancelado);

		// Called directly rather than through pulsar, so the Compartiendo state can be seen before
		// any time passes.
		Inventario.Instance.WC.Compartir();
		Assert.Equal(EstadoCompartir.Compartiendo, Inventario.Instance.WC.Compartido);
		Ordenes.Ejecutar("esperar 0.2");
		Assert.Equal(EstadoCompartir.Fallo, Inventario.Instance.WC.Compartido);
		Assert.Equal("Failure.", TextoBotonCompartir());
		// No photo may be written. The folder may not even exist, so both cases pass.
		Assert.False(Directory.Exists(Path.Combine(datos, "Facebook")) && Directory.GetFiles(Path.Combine(datos, "Facebook"), "foto_*").Length > 0);

		Ordenes.Ejecutar("pulsar GameManagerPanel Compartir");
		Assert.True(IniciarJuego.Instance.MenuCompartir.activeSelf);
	}

	[Fact]
	public void TrasTresDerrotasSaltarConUnAnuncioConvierteLaDerrotaEnVictoria()
	{
		Iniciar();
		GanarNivel1();
		Ordenes.Ejecutar("pulsar GameManagerPanel Inicio");
		Ordenes.Ejecutar("esperar 2");
		Empezar(2);
		PerderNivel2(0);
		// One loss is not enough for the Saltar button; it appears after the third.
		Assert.Null(Anfitrion.Buscar("Saltar"));
		// Two retries, the first with no swaps and the second with one, make three losses in all.
		for (int i = 0; i < 2; i++)
		{
			Ordenes.Ejecutar("pulsar GameManagerPanel RepetirNivel");
			Ordenes.Ejecutar("esperar 2");
			Ordenes.Ejecutar("pulsar Juego IniciarPartida");
			PerderNivel2(i);
		}
		Assert.NotNull(Anfitrion.Buscar("Saltar"));
		// Puntos must be above zero for the later score check to tell anything.
		int puntos = PlayerPrefs.GetInt("Puntos");
		Assert.True(puntos > 0);

		// With the ad watched, ProximoNivel on the defeat window turns it into a victory and
		// records Puntos as level 2's score.
		Ordenes.Ejecutar("pulsar GameManagerPanel ProximoNivel");
		Assert.False(Inventario.Instance.WC.VentanaDerrota.activeSelf);
		Assert.True(Inventario.Instance.WC.VentanaVictoria.activeSelf);
		Assert.Equal(puntos, GoogleManager.Instance.Progress.GetLevelProgress(2).Score);
		Ordenes.Ejecutar("esperar 3");
		Assert.Equal(puntos.ToString(), Inventario.Instance.WC.VentanaVictoria.GetComponent<VentanaFinal>().PuntuacionText.text);
	}

	[Fact]
	public void EnUnNivelUnAnuncioSaltadoDejaLaDerrota()
	{
		Iniciar("Skipped");
		GanarNivel1();
		Ordenes.Ejecutar("pulsar GameManagerPanel Inicio");
		Ordenes.Ejecutar("esperar 2");
		Empezar(2);
		PerderNivel2(1);

		Ordenes.Ejecutar("pulsar GameManagerPanel ProximoNivel");
		Assert.True(Inventario.Instance.WC.VentanaDerrota.activeSelf);
		Assert.False(Inventario.Instance.WC.VentanaVictoria.activeSelf);
		Assert.Equal(0, GoogleManager.Instance.Progress.GetLevelProgress(2).Score);
	}
}
