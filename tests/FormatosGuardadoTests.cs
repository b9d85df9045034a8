/*
 * Writes game data to its save strings and reads it back, checking that inventory items and
 * arrays, mail, event prizes, drops, rooms, rules and game progress survive the trip. The assembly
 * attribute turns off parallel runs for every test class, as tests share static host state such as
 * the scene roots, time and environment variables. Several checks compare the string of the
 * original with the string of what was read, so any field the format drops or changes shows up as
 * a difference.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The save strings the jobs rest on, written and read back through the first commit's own code.
public class FormatosGuardadoTests
{
	static Inventario InventarioSinDespertar()
	{
		// The object is deactivated before AddComponent because Unity runs no Awake on a component
		// added to an inactive object. That way the inventory keeps only the catalogue set here.
		Anfitrion.Reiniciar();
		GameObject objeto = new GameObject("Inventario");
		objeto.SetActive(false);
		Inventario inventario = objeto.AddComponent<Inventario>();
		// A catalogue of one item, ID 0, with a name per language. Items read back take their
		// names from it by ID.
		Item casco = new Item { ID = 0, Nombre = new[] { "Casco", "Helmet" }, Descripcion = new[] { "d", "e" } };
		inventario.DataBase = new System.Collections.Generic.List<Item> { casco };
		return inventario;
	}

	[Fact]
	public void ObjetosYListasDelInventarioSeLeenComoSeEscribieron()
	{
		Inventario inventario = InventarioSinDespertar();
		Item pieza = new Item { ID = 0, Tipo = tipos.Pieza, Pieza = TipoPieza.Motor, Nivel = 2, Calidad = 3, Valor = 40, Acomular = true, Consumo = 5, Movimientos = 1, Tiempo = 7, Gravedad = 0.5f, Energia = 30, Recarga = 4, Uso = TipoUso.Pvp, Espera = 2.5f };
		Item leida = inventario.ItemFromString(inventario.ItemToString(pieza));
		Assert.Equal(inventario.ItemToString(pieza), inventario.ItemToString(leida));
		// pieza was given no names, yet the copy read back has "Helmet" from catalogue entry 0.
		Assert.Equal("Helmet", leida.Nombre[1]);
		// An empty slot (ID -1) comes back empty, with no names taken from the catalogue.
		string[] partes = inventario.ArraySplit(inventario.ItemArrayToString(new[] { pieza, new Item() }));
		Item vacio = inventario.ItemFromString(partes[1]);
		Assert.Equal(-1, vacio.ID);
		Assert.Null(vacio.Nombre);
		// ItemArraySplit reads IntArrayToString's output; both one element and several are
		// covered.
		Assert.Equal(new[] { 7 }, inventario.ItemArraySplit(inventario.IntArrayToString(new[] { 7 })));
		Assert.Equal(new[] { 0, 12, 3 }, inventario.ItemArraySplit(inventario.IntArrayToString(new[] { 0, 12, 3 })));
	}

	[Fact]
	public void CorreoConservaFechaRegaloYCantidad()
	{
		// As the asserts read them, the arguments are time limit 2.5, a ZenvavoCoint gift, object
		// id -1 and amount 30.
		Correo correo = new Correo().NuevoCorreo(2.5f, TipoRegalo.ZenvavoCoint, -1, 30);
		Correo leido = new Correo();
		leido.StringDatos(correo.DatosString());
		// The date is compared as text, so only what ToString shows has to survive.
		Assert.Equal(correo.Recibido.ToString(), leido.Recibido.ToString());
		Assert.Equal(2.5f, leido.TiempoLimite);
		Assert.Equal(TipoRegalo.ZenvavoCoint, leido.Regalo);
		Assert.Equal(-1, leido.IDObjeto);
		Assert.Equal(30, leido.Cantidad);
	}

	[Fact]
	public void PremioDeEventoConservaSuEstadoCompletado()
	{
		PremiosEvento premio = new PremiosEvento { Conversacion = 4, Dinero = 100, AmechaCoint = 2, Regalo = -1, Cantidad = 1 };
		// Completed before writing, so the flag is what the round trip must keep.
		premio.Completar();
		PremiosEvento leido = new PremiosEvento();
		leido.StringDatos(premio.DatosString());
		Assert.True(leido.Completado);
		Assert.Equal(premio.DatosString(), leido.DatosString());
	}

	[Fact]
	public void DropSalaYReglasSeLeenComoSeEscribieron()
	{
		Drop drop = new Drop { ID = 262, Cantidad = 3, Probabilidad = 12.5f };
		Drop leido = new Drop();
		leido.StringDatos(drop.DropString());
		Assert.Equal(drop.DropString(), leido.DropString());

		Room sala = new Room { Colores = 5, PuntosParaGanar = 1000, Cremas = true, ConseguirCaramelos = false, CantidadPorCaramelos = 0, RecolectarIngredientes = true, CantidadPorRecolectar = 3, Premio = 50, ScenaPvp = -1 };
		Assert.Equal(sala.RoomString(), new Room(sala.RoomString()).RoomString());
		// With only two parts, the constructor reads later parts without checking the count and
		// throws.
		Assert.Throws<IndexOutOfRangeException>(() => new Room("5&1000"));

		// Fewer parts than languages leave the rest as they were.
		Reglas reglas = new Reglas();
		reglas.StringRegla("a&b&c&d&e");
		reglas.StringRegla("x&y");
		Assert.Equal("x&y&c&d&e", reglas.ReglasString());
	}
}

/// <summary>
/// Money, premium coins and Pve change only when the key 189007 is passed; with 1 they stay at
/// zero.
/// </summary>
public class ProgresoTests
{
	[Fact]
	public void LosMetodosConClaveSoloActuanConLaDelJuegoYElProgresoSeLeeDeVuelta()
	{
		GameProgress progreso = new GameProgress();
		progreso.CambiarDinero(50, 1);
		progreso.CambiarAmeShaCoins(5, 1);
		progreso.ActivarPve(1, true);
		Assert.Equal(0, progreso.Dinero);
		Assert.Equal(0, progreso.AmeshaCoin);
		Assert.False(progreso.Pve);
		progreso.CambiarDinero(50, 189007);
		progreso.CambiarAmeShaCoins(5, 189007);
		progreso.ActivarPve(189007, true);
		// Level 3 gets 900 points. ActualizarStrings' seventh argument is the mail string read
		// back as Correos.
		progreso.SetLevelProgress(3, 900, 2);
		progreso.ActualizarStrings("1#2", "h", "c", "m", "a", "e", "x&y#z", "p", "u");

		GameProgress leido = new GameProgress();
		// The whole progress goes through ConvertirAString and CargarDesdeString, and Cargo shows
		// the load took place.
		leido.CargarDesdeString(progreso.ConvertirAString());
		Assert.True(leido.Cargo);
		Assert.Equal(50, leido.Dinero);
		Assert.Equal(5, leido.AmeshaCoin);
		Assert.True(leido.Pve);
		Assert.Equal(900, leido.GetLevelProgress(3).Score);
		Assert.Equal("x&y#z", leido.Correos);
	}
}
