using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DataManager.GameLogic;
using GooglePlayGames;
using SistemaMultijugador.GameLogic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Head-to-head against a second ejemplo process as the rival, then the lobby's rules.</summary>
public class MultijugadorTests : IDisposable
{
	/// <summary>The rival: the ejemplo started as its own program, fed one command at a time.</summary>
	sealed class Rival : IDisposable
	{
		readonly Process p;
		int marca;

		public Rival(string puerto)
		{
			ProcessStartInfo i = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Ejemplo.dll") + "\"")
			{ RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
			i.Environment["JUEGO_DATOS"] = Directory.CreateTempSubdirectory().FullName;
			i.Environment["JUEGO_JUGADOR"] = "Beto";
			i.Environment["JUEGO_PUERTO"] = puerto;
			p = Process.Start(i);
		}

		/// <summary>Runs the commands and returns what they printed (an unknown command marks the end).</summary>
		public string Ejecutar(params string[] ordenes)
		{
			string salida = "";
			foreach (string o in ordenes)
			{
				string fin = "unknown command: marca" + ++marca;
				p.StandardInput.WriteLine(o);
				p.StandardInput.WriteLine("marca" + marca);
				string l;
				while ((l = p.StandardOutput.ReadLine()) != null && l != fin) salida += l + "\n";
			}
			return salida;
		}

		public void Dispose()
		{
			if (!p.HasExited) p.StandardInput.WriteLine("salir");
			if (!p.WaitForExit(20000)) p.Kill();
		}
	}

	public void Dispose()
	{
		if (Multijugador.Instance != null) Multijugador.Instance.CleanUp();
		PlayGamesPlatform.Instance.SignOut();
		Environment.SetEnvironmentVariable("JUEGO_JUGADOR", null);
		Environment.SetEnvironmentVariable("JUEGO_PUERTO", null);
		Environment.SetEnvironmentVariable("JUEGO_SEMILLA", null);
	}

	static void Iniciar()
	{
		Environment.SetEnvironmentVariable("JUEGO_DATOS", Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("JUEGO_JUGADOR", "Ana");
		PlayGamesPlatform.Instance.SignOut();
		InicioTests.Iniciar();
		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		Ordenes.Ejecutar("esperar 2");
		Ordenes.Ejecutar("tecla Escape");
	}

	static readonly string[] Entrar = { "pulsar Inventario ConectarGoogle", "esperar 0.5", "pulsar BotonMultijugador Ejecutar" };

	/// <summary>This player (Ana) and the rival (Beto), each signed in with the lobby open, on a free port.</summary>
	static Rival Preparar()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		string puerto = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
		l.Stop();
		Environment.SetEnvironmentVariable("JUEGO_PUERTO", puerto);
		Rival beto = new Rival(puerto);
		beto.Ejecutar("pulsar Inventario CambiarIdioma 1", "esperar 2", "tecla Escape");
		beto.Ejecutar(Entrar);
		Iniciar();
		foreach (string o in Entrar) Ordenes.Ejecutar(o);
		return beto;
	}

	/// <summary>Both run half a second in turns until the condition holds.</summary>
	static void Hasta(Rival beto, Func<bool> condicion, int turnos = 40)
	{
		for (int i = 0; i < turnos && !condicion(); i++)
		{
			Ordenes.Ejecutar("esperar 0.5");
			beto.Ejecutar("esperar 0.5");
		}
		Assert.True(condicion());
	}

	/// <summary>What "ver" prints for this player.</summary>
	static string Ver(string objeto) { return Salida("ver " + objeto); }

	/// <summary>What a command (and its frames) prints for this player.</summary>
	static string Salida(string orden)
	{
		TextWriter antes = Console.Out;
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		try { Ordenes.Ejecutar(orden); }
		finally { Console.SetOut(antes); }
		return s.ToString();
	}

	static bool EnNivel { get { return SceneManager.GetActiveScene().buildIndex >= 20 && JMFUtils.gm != null; } }
	static WinningConditions WC { get { return JMFUtils.gm.GetComponent<WinningConditions>(); } }

	[Fact]
	public void PartidaCreadaContraUnionRapida_GanaQuienCumpleYElOtroPierdePorGane()
	{
		using (Rival beto = Preparar())
		{
			// The test's own gift: a gravity item for the rival, on the level's first item button.
			Ordenes.Ejecutar("pulsar Inventario Equipamentosbasicos");
			Inventario.Instance.AgregarObjeto(36, 1, 189007);
			Inventario.Instance.AsignarConsumible(0, new Item(Inventario.Instance.DataBase[36]));
			Ordenes.Ejecutar("pulsar BotonCrear Ejecutar");
			Ordenes.Ejecutar("valor SliderColores 4");
			Ordenes.Ejecutar("valor SliderPuntos 5000");
			Ordenes.Ejecutar("pulsar MultyPlayer CrearPartida");
			beto.Ejecutar("pulsar MultyPlayer Unirse");
			Hasta(beto, () => Inventario.Instance.RoomUI.activeSelf);
			Assert.Contains("NombreRival: Beto", Ver("MultyPlayer/Sala"));
			string reglas = beto.Ejecutar("ver MultyPlayer/Sala");
			Assert.Contains("NombreRival: Ana", reglas);
			Assert.Contains("Colores: 4", reglas);
			Assert.Contains("Puntos: 5000", reglas);

			Hasta(beto, () => EnNivel && beto.Ejecutar("ver Juego").Contains("Nombre: Ana"));
			Assert.Equal(4, JMFUtils.gm.NumOfActiveType);
			Hasta(beto, () => WC.EnergiaActual >= 60, 130);
			Ordenes.Ejecutar("pulsar Boton0 UsarObjeto");
			Hasta(beto, () => beto.Ejecutar("ver ObjetoOponente").Contains("Nombre: Ana\n  NombreObjeto: Peso 1"));
			int oro = GoogleManager.Instance.Progress.Dinero;
			JMFUtils.gm.score = 5001;
			Hasta(beto, () => WC.VentanaVictoriaPvp.activeSelf && beto.Ejecutar("ver Juego").Contains("You lost the match"));
			Assert.False(WC.VentanaDerrotaPvp.activeSelf);
			int estrellas = 5001 > WC.TerceraEstrella ? 3 : 5001 > WC.SegundaEstrella ? 2 : 1;
			Assert.Equal(oro + 5 + SceneManager.GetActiveScene().buildIndex * estrellas, GoogleManager.Instance.Progress.Dinero);
		}
	}

	[Fact]
	public void InvitacionAceptadaDesdeLaBandeja_ConListo_ElRivalQueSeVaDaLaVictoria()
	{
		Rival beto = Preparar();
		try
		{
			Ordenes.Ejecutar("pulsar BotonCrear Ejecutar");
			Ordenes.Ejecutar("valor ToggleInvitar true");
			Ordenes.Ejecutar("pulsar MultyPlayer CrearPartida");
			beto.Ejecutar("esperar 0.5", "pulsar Multijugador OnInboxClicked");
			Hasta(beto, () => Multijugador.Instance.GetRacers().Count == 2, 4);

			// Both ready: the level loads before the 5 s countdown could end.
			Ordenes.Ejecutar("pulsar MultyPlayer Listo");
			beto.Ejecutar("pulsar MultyPlayer Listo");
			Hasta(beto, () => EnNivel && beto.Ejecutar("ver Juego").Contains("Nombre: Ana"), 3);

			int oro = GoogleManager.Instance.Progress.Dinero;
			beto.Dispose();
			Ordenes.Ejecutar("esperar 0.5");
			Assert.True(WC.VentanaOponenteDesconectado.activeSelf);
			Assert.Equal(oro + 5, GoogleManager.Instance.Progress.Dinero);
			Ordenes.Ejecutar("esperar 3");
			Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		}
		finally { beto.Dispose(); }
	}

	[Fact]
	public void DosUnionesRapidas_MismaSala_YElRivalCalladoDiezSegundosDesconecta()
	{
		using (Rival beto = Preparar())
		{
			// Both press at once: the second to open a room joins the first one's.
			Thread ana = new Thread(() => Ordenes.Ejecutar("pulsar MultyPlayer Unirse"));
			ana.Start();
			beto.Ejecutar("pulsar MultyPlayer Unirse");
			ana.Join();
			Hasta(beto, () => Inventario.Instance.RoomUI.activeSelf && beto.Ejecutar("ver MultyPlayer/Sala").Contains("Cuenta"));
			Assert.Contains("NombreRival: Beto", Ver("MultyPlayer/Sala"));
			Assert.Contains("NombreRival: Ana", beto.Ejecutar("ver MultyPlayer/Sala"));
			string reglas = Ver("MultyPlayer/Sala/Reglas");
			Assert.Equal(reglas, beto.Ejecutar("ver MultyPlayer/Sala/Reglas"));
			Hasta(beto, () => EnNivel && beto.Ejecutar("ver Juego").Contains("Nombre: Ana"));

			Ordenes.Ejecutar("esperar 9");
			Assert.False(WC.VentanaDesconectado.activeSelf);
			Ordenes.Ejecutar("esperar 2");
			Assert.True(WC.VentanaDesconectado.activeSelf);

			// Back on the map nothing throws, and both meet again in a new room.
			Ordenes.Ejecutar("esperar 3");
			Assert.DoesNotContain("ERROR", Salida("esperar 1"));
			beto.Ejecutar("esperar 4", "pulsar BotonMultijugador Ejecutar", "pulsar MultyPlayer Unirse");
			Ordenes.Ejecutar("pulsar BotonMultijugador Ejecutar");
			Ordenes.Ejecutar("pulsar MultyPlayer Unirse");
			Hasta(beto, () => Inventario.Instance.RoomUI.activeSelf && Ver("MultyPlayer/Sala").Contains("NombreRival: Beto"));
		}
	}

	[Fact]
	public void PartidaCreada_SinDatosDelRivalAlAcabarLaCuenta_EntraEnSuSalaYElRivalLaSigue()
	{
		// A seed whose rolled room is a level without goals of its own (22), so only the room asks for candies.
		Environment.SetEnvironmentVariable("JUEGO_SEMILLA", "2");
		using (Rival beto = Preparar())
		{
			Ordenes.Ejecutar("pulsar BotonCrear Ejecutar");
			Ordenes.Ejecutar("valor ToggleCaramelos true");
			Ordenes.Ejecutar("pulsar MultyPlayer CrearPartida");
			beto.Ejecutar("pulsar MultyPlayer Unirse");
			// Beto runs no more frames: the countdown ends with no data of his, and the level loads without errors.
			Thread.Sleep(500);
			for (int i = 0; i < 8 && !EnNivel; i++) Ordenes.Ejecutar("esperar 1");
			Assert.True(EnNivel);
			Assert.DoesNotContain("ERROR", Salida("esperar 1"));

			// Beto follows into this room; the rival's candies take turns with the rival's data.
			Hasta(beto, () => beto.Ejecutar("ver Juego").Contains("Nombre: Ana") && WC.CaramelosRivalUI.activeSelf && !WC.DatosOponente.activeSelf);
		}
	}

	static string Campo(string datos, int i) { return datos.Split('#')[i]; }

	[Fact]
	public void Sala_SinSesionAvisos6y8_ElClienteTomaLaDelServidor_ElMenorTomaLaDelRival_YSeSigueAlQueYaJuega()
	{
		Iniciar();
		Ordenes.Ejecutar("pulsar BotonMultijugador Ejecutar");
		Ordenes.Ejecutar("pulsar MultyPlayer Unirse");
		Ordenes.Ejecutar("esperar 2");
		Assert.Contains("Sign in to play online.", Ver("Dialogos"));
		Ordenes.Ejecutar("tecla Escape");
		Ordenes.Ejecutar("pulsar Multijugador OnInboxClicked");
		Ordenes.Ejecutar("esperar 2");
		Assert.Contains("Sign in to see invitations.", Ver("Dialogos"));

		MultyPlayerManager m = Anfitrion.Buscar("MultyPlayer").GetComponent<MultyPlayerManager>();
		GoogleManager g = GoogleManager.Instance;
		string propia, ajena = "5&6000&False&True&12&False&0&5&21";

		// A client takes the host's room and sends it as its own, so any later tie-break agrees.
		g.DatosMultyJugadorRival = "Servidor#" + ajena + "#7########";
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Equal(ajena, Campo(g.DatosMultyJugador, 1));

		// Two clients: the lower number takes the rival's room, the higher keeps its own.
		m.ResetScrip();
		propia = Campo(g.DatosMultyJugador, 1);
		g.DatosMultyJugadorRival = "Cliente#" + ajena + "#1000001########";
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Equal(ajena, g.RoomMultyJugador);
		m.ResetScrip();
		propia = Campo(g.DatosMultyJugador, 1);
		g.DatosMultyJugadorRival = "Cliente#" + ajena + "#1########";
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Equal(propia, Campo(g.DatosMultyJugador, 1));

		// A rival already in the level sends the room it plays: this player follows it there.
		g.DatosMultyJugadorRival = "Jugando#" + ajena + "#########";
		Ordenes.Ejecutar("esperar 0.1");
		Assert.Equal(ajena, g.RoomMultyJugador);
		Assert.Equal(21, SceneManager.GetActiveScene().buildIndex);
	}
}
