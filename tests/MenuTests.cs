/*
 * Runs the menus of scene 0 through the same text commands a player's presses produce, then reads
 * the inventory, the progress and the UI objects to check their rules. Each test starts with
 * Nuevo: a fresh game in a new temporary folder, English chosen and the first notice dismissed, so
 * no saved state is shared between tests. Small helpers shorten lookups by path and read the open
 * dialogue's English text. Waits between commands let the scene run frames, since many checks
 * depend on an Update having refreshed the screen or the save.
 */
using System;
using System.IO;
using DataManager.GameLogic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Menu jobs (map, level menu, backpack, shop, factory, mail, event rewards, dialogues, avatar, sound, rating and quit) through the ejemplo's scene 0, and the rules they rest on.</summary>
public class MenuTests
{
	/// <summary>
	/// Both are looked up again on every use, so after InicioTests.Iniciar they point at the
	/// restarted game's objects.
	/// </summary>
	static Inventario IJ => Inventario.Instance;
	static GameProgress P => GoogleManager.Instance.Progress;

	/// <summary>A new game in English with notice 0 closed.</summary>
	static void Nuevo()
	{
		Environment.SetEnvironmentVariable("JUEGO_DATOS", Directory.CreateTempSubdirectory().FullName);
		InicioTests.Iniciar();
		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		Ordenes.Ejecutar("esperar 2.5");
		// Dismisses the notice that a new game opens during the wait, so every test starts with no
		// dialogue up.
		Ordenes.Ejecutar("pulsar Inventario Conversaciones.SeguirAvisos");
	}

	static void O(params string[] ordenes)
	{
		foreach (string o in ordenes) Ordenes.Ejecutar(o);
	}

	/// <summary>The open dialogue's message in English, or null when none is open.</summary>
	static string Dialogo()
	{
		// Index 1 is the English text, which matches the language chosen in Nuevo. The null lets
		// tests check that no dialogue is open.
		return IJ.Dialogos.activeSelf ? IJ.Avisos.mensaje.Texto[1] : null;
	}

	static GameObject Buscar(string ruta) => Ordenes.Objeto(ruta);

	static string Texto(string ruta) => Buscar(ruta).GetComponent<Text>().text;

	/// <summary>
	/// Child 4 of a level button is its lock; active means locked.
	/// </summary>
	static bool Candado(int nivel) => Buscar("Nivel" + nivel).transform.GetChild(4).gameObject.activeSelf;

	[Fact]
	public void MapaConCandadosPorModoYEstrellas()
	{
		Nuevo();
		// Level 2 opens once level 1 has stars, and level 3 stays locked while level 2 has none.
		// Level 6 also asks for 8 stars in all: with 3 + 1 = 4 it stays locked and shows 8. Adding
		// 3 at level 4 and 1 at level 3 makes 3 + 1 + 3 + 1 = 8 and opens it.
		Assert.False(Candado(1));
		Assert.True(Candado(2));
		P.SetLevelProgress(1, 3500, 3);
		P.SetLevelProgress(5, 3000, 1);
		O("esperar 2");
		Assert.False(Candado(2));
		Assert.True(Candado(3));
		Assert.True(Candado(6));
		Assert.Equal("8", Texto("Nivel6/Requeridas/Cantidad"));
		Assert.All(Buscar("Nivel1").GetComponent<BotonNivel>().OnStars, e => Assert.True(e.GetComponent<Image>().enabled));
		// Level 5 has 1 star, so its second star image stays off.
		Assert.False(Buscar("Nivel5").GetComponent<BotonNivel>().OnStars[1].GetComponent<Image>().enabled);

		P.SetLevelProgress(4, 4000, 3);
		P.SetLevelProgress(3, 2000, 1);
		O("esperar 0.1");
		Assert.False(Candado(6));
		Assert.False(Buscar("Nivel6").transform.GetChild(5).gameObject.activeSelf);
		// The locks refresh on a frame, not when a value changes: setting level 3 to 0 stars locks
		// level 4 only after the wait.
		P.GetLevelProgress(3).Stars = 0;
		Assert.False(Candado(4));
		O("esperar 0.1");
		Assert.True(Candado(4));
	}

	[Fact]
	public void MenuDeNivelEnDosIdiomasConSuMejorPuntuacion()
	{
		Nuevo();
		P.SetLevelProgress(1, 3500, 3);
		P.SetLevelProgress(2, 2500, 2);
		// Level 3 has no stars, so level 4 is locked and choosing it opens no level menu.
		O("pulsar Nivel4 ElegirNivel");
		Assert.False(IJ.MenuNivel.activeSelf);

		O("pulsar Nivel2 ElegirNivel");
		Assert.Equal("Level 2", Texto("MenuNivel/Titulo/Texto"));
		Assert.Equal("2500", Texto("MenuNivel/Puntuacion/Mejor/Texto"));
		Assert.Equal(2, Buscar("MenuNivel/Reglas").transform.childCount);
		// After switching to language 0 the same menu shows its texts in that language.
		O("tecla Escape", "pulsar Inventario CambiarIdioma 0", "pulsar Nivel2 ElegirNivel");
		Assert.Equal("Nivel 2", Texto("MenuNivel/Titulo/Texto"));
		Assert.Equal("Jugar", Texto("MenuNivel/Jugar/Texto"));
	}

	[Fact]
	public void MochilaEquipaAsignaYDescarta()
	{
		Nuevo();
		// Items 43 and 44 go to the parts list, and 3 of item 0 and 2 of item 4 to the
		// consumables.
		IJ.AgregarObjeto(43, 0, 189007);
		IJ.AgregarObjeto(44, 0, 189007);
		IJ.AgregarObjeto(0, 3, 189007);
		IJ.AgregarObjeto(4, 2, 189007);
		O("pulsar Inventario Inventario.Abrir", "esperar 0.1");
		Assert.True(IJ.Mochila.activeSelf);
		Assert.Equal("3", Texto("Consumibles/Lista/0/Objeto/Cantidad"));

		// Dropping a second part on the same equipped slot swaps them: 44 is equipped and 43 goes
		// back to part slot 0, and the Tiempo stat shows the equipped part's +5.
		O("arrastrar Piezas/Lista/0 Equipo/Equipado0", "arrastrar Piezas/Lista/1 Equipo/Equipado0");
		Assert.Equal(44, IJ.Equipados[0].ID);
		Assert.Equal(43, IJ.DatosObjetos(0, tipos.Pieza).ID);
		Assert.Equal("+5", Texto("Estatus/Tiempo/Valor"));
		// Dragging the equipped part back to the bag empties the slot and keeps item 44.
		O("arrastrar Equipo/Equipado0 Piezas/Lista/5");
		Assert.Equal(-1, IJ.Equipados[0].ID);
		Assert.True(IJ.RevisarSiExiste(44));
		O("arrastrar Consumibles/Lista/0 Equipo/Equipado1");
		Assert.True(IJ.RevisarSiExiste(43));
		Assert.Equal(-1, IJ.Equipados[0].ID);

		// Consumable slots 0 (item 0) and 1 (item 4) go to item buttons 0 and 1. Dragging button 0
		// onto button 1 swaps them, so button 0 holds 4 and button 1 holds 0.
		O("arrastrar Consumibles/Lista/0 Objetos/Boton0", "arrastrar Consumibles/Lista/1 Objetos/Boton1", "arrastrar Objetos/Boton0 Objetos/Boton1");
		Assert.Equal(4, IJ.DatosObjetos(0, tipos.Asignados).ID);
		Assert.Equal(0, IJ.DatosObjetos(1, tipos.Asignados).ID);
		O("arrastrar Objetos/Boton1 Quitar");
		Assert.Equal(-1, IJ.DatosObjetos(1, tipos.Asignados).ID);
		// A part dropped on an item button is not assigned, so the button stays empty.
		O("arrastrar Piezas/Lista/0 Objetos/Boton1");
		Assert.Equal(-1, IJ.DatosObjetos(1, tipos.Asignados).ID);

		// Answering No in the discard prompt keeps both of item 4. Si removes the whole stack and
		// empties its consumable slot.
		O("arrastrar Consumibles/Lista/1 Papelera", "pulsar Papelera No");
		Assert.Equal(2, IJ.Cantidad[4]);
		O("arrastrar Consumibles/Lista/1 Papelera", "pulsar Papelera Si", "esperar 0.1");
		Assert.Equal(0, IJ.Cantidad[4]);
		Assert.Equal(-1, IJ.DatosObjetos(1, tipos.Consumible).ID);
		// A part's slot index is no item ID: discarding the part at slot 0 leaves item 0's count.
		O("arrastrar Piezas/Lista/0 Papelera", "pulsar Papelera Si");
		Assert.False(IJ.RevisarSiExiste(43));
		Assert.Equal(3, IJ.Cantidad[0]);
		// An equipped stackable item whose count is gone leaves its equipped slot, not an item button.
		IJ.AsignarConsumible(0, new Item(IJ.DataBase[0]));
		// Equipping item 1 takes the only equipped slot from a part, so after the frame slot 0 is
		// empty while item button 0 still holds item 0.
		IJ.Equipar(new Item(IJ.DataBase[1]));
		O("esperar 0.1");
		Assert.Equal(-1, IJ.Equipados[0].ID);
		Assert.Equal(0, IJ.DatosObjetos(0, tipos.Asignados).ID);
	}

	[Fact]
	public void AgregarObjeto_ApilaYMandaAlCorreoLoQueNoCabe()
	{
		Nuevo();
		// A second addition of an item already held stacks onto it, 3 + 2 = 5, and takes no new
		// slot.
		IJ.AgregarObjeto(0, 3, 189007);
		IJ.AgregarObjeto(0, 2, 189007);
		Assert.Equal(5, IJ.Cantidad[0]);
		Assert.Equal(-1, IJ.DatosObjetos(1, tipos.Consumible).ID);

		// 30 parts fill every part slot without any mail. The 31st part, item 43, goes to the mail
		// with count 0 instead of the bag.
		for (int i = 0; i < 30; i++) IJ.AgregarObjeto(42, 0, 189007);
		Assert.Empty(IJ.GetComponent<AdminCorreo>().Correos);
		IJ.AgregarObjeto(43, 0, 189007);
		Correo c = Assert.Single(IJ.GetComponent<AdminCorreo>().Correos);
		Assert.Equal(43, c.IDObjeto);
		Assert.False(IJ.RevisarSiExiste(43));

		// A new stackable consumable or material with its slots all taken is mailed too.
		for (int i = 1; i < 30; i++) IJ.AgregarObjeto(i, 1, 189007);
		for (int i = 62; i < 92; i++) IJ.AgregarObjeto(i, 1, 189007);
		IJ.AgregarObjeto(30, 2, 189007);
		IJ.AgregarObjeto(262, 4, 189007);
		Correo[] correos = IJ.GetComponent<AdminCorreo>().Correos.ToArray();
		Assert.Equal(new[] { 43, 30, 262 }, Array.ConvertAll(correos, m => m.IDObjeto));
		Assert.Equal(new[] { 0, 2, 4 }, Array.ConvertAll(correos, m => m.Cantidad));
	}

	[Fact]
	public void TiendaCobraOroYPremiumYAvisaSiFalta()
	{
		Nuevo();
		P.CambiarDinero(1000, 189007);
		P.CambiarAmeShaCoins(35, 189007);
		O("pulsar Inventario AbrirTienda", "esperar 0.1");
		Assert.Equal(IJ.GetComponent<Tienda>().Articulos.Length, Buscar("Tienda/Lista").transform.childCount);
		Assert.Equal("Reloj 1", Texto("Tienda/Lista/0/Nombre"));
		Assert.Equal("x3", Texto("Tienda/Lista/0/Cantidad"));
		Assert.Equal("100", Texto("Tienda/Lista/0/Precio"));

		// Raising the amount to 3 buys three packs of x3 at 100 each: 1000 − 300 = 700 gold, and 3
		// × 3 = 9 of item 0.
		O("pulsar Tienda/Lista/0 Detalles", "valor Tienda/Lista/0/CambiarCantidad 3", "pulsar Tienda/Lista/0 Comprar");
		Assert.Equal(700, P.Dinero);
		Assert.Equal(9, IJ.Cantidad[0]);
		// Article 5 costs 30 coins (35 → 5) and gives item 44. A second try lacks coins, and the
		// balance stays at 5.
		O("pulsar Tienda/Lista/5 Detalles", "pulsar Tienda/Lista/5 Comprar");
		Assert.Equal(5, P.AmeshaCoin);
		Assert.True(IJ.RevisarSiExiste(44));
		O("pulsar Tienda/Lista/5 Comprar");
		Assert.Equal("Not enough AmeshaCoins.", Dialogo());
		Assert.Equal(5, P.AmeshaCoin);

		// Article 6 is bought with real money. With no paid purchase queued it is reported unpaid,
		// and neither the coins nor Compras change.
		O("pulsar Inventario Conversaciones.SeguirAvisos", "pulsar Tienda/Lista/6 Detalles", "pulsar Tienda/Lista/6 Comprar");
		Assert.Equal("The purchase was not paid.", Dialogo());
		Assert.Equal(5, P.AmeshaCoin);
		Assert.Equal(0, P.Compras);

		// Escape hides the shop and removes its listed rows, so the window has no children left.
		O("pulsar Inventario Conversaciones.SeguirAvisos", "tecla Escape");
		Assert.False(IJ.GetComponent<Tienda>().TiendaUI.activeSelf);
		Assert.Equal(0, IJ.GetComponent<Tienda>().VentanaTienda.transform.childCount);
	}

	[Fact]
	public void Tienda_CompraConDineroRealPagadaOtorgaYCuenta()
	{
		Nuevo();
		// A new game has no gold, so even article 0 is refused.
		O("pulsar Inventario AbrirTienda", "pulsar Tienda/Lista/0 Comprar");
		Assert.Equal("Not enough gold.", Dialogo());
		O("pulsar Inventario Conversaciones.SeguirAvisos");

		// This makes the next purchase succeed. Article 6 then gives 100 coins and counts one
		// purchase, and the count survives a restart.
		UnityPurchasing.PagarSiguienteCompraEnPrueba();
		O("pulsar Tienda/Lista/6 Comprar");
		Assert.Equal(100, P.AmeshaCoin);
		Assert.Equal(1, P.Compras);
		Assert.Null(Dialogo());
		InicioTests.Iniciar();
		Assert.Equal(1, P.Compras);
	}

	[Fact]
	public void BotonTienda_LimitaLaCantidadAlSaldo()
	{
		Nuevo();
		P.CambiarDinero(1000, 189007);
		P.CambiarAmeShaCoins(100, 189007);
		O("pulsar Inventario AbrirTienda", "pulsar Tienda/Lista/0 Detalles", "valor Tienda/Lista/0/CambiarCantidad 5");
		// The price follows the amount: 5 × 100 = 500. When gold drops to 1000 − 750 = 250, the
		// amount is cut to what can be paid, 2, so the price shows 200. Buying leaves 50 gold and
		// 2 × 3 = 6 of item 0.
		Assert.Equal("500", Texto("Tienda/Lista/0/Precio"));
		P.CambiarDinero(-750, 189007);
		O("esperar 0.1");
		Assert.Equal("200", Texto("Tienda/Lista/0/Precio"));
		O("pulsar Tienda/Lista/0 Comprar");
		Assert.Equal(50, P.Dinero);
		Assert.Equal(6, IJ.Cantidad[0]);
	}

	[Fact]
	public void FabricaGastaMaterialesOAvisa()
	{
		Nuevo();
		IJ.AgregarObjeto(262, 5, 189007);
		O("pulsar Fabrica Abrir", "pulsar Fabrica AbrirPanelSelecion", "esperar 0.1");
		Assert.Equal(IJ.FB.Recetas.Length, IJ.FB.Botones.transform.childCount);
		O("pulsar Fabrica/Ventana/Recetas/Lista/0 Detalles", "pulsar Fabrica/Ventana/Recetas/Lista/0 Seleccionar", "esperar 0.1");
		Text cuenta = Buscar("Fabrica/Ingredientes/Lista/0/Cantidad").GetComponent<Text>();
		// Recipe 0 asks for 5 of item 262. The count reads "5/5" in yellow when the bag has
		// enough.
		Assert.Equal("5/5", cuenta.text);
		Assert.Equal(Color.yellow, cuenta.color);

		// Making it gives 3 of item 0, uses all five of item 262 and counts one item made. A
		// second try shows the message and changes nothing.
		O("pulsar Fabrica Fabricar", "esperar 0.1");
		Assert.Equal(3, IJ.Cantidad[0]);
		Assert.Equal(0, IJ.Cantidad[262]);
		Assert.Equal(1, P.Fabricados);
		Assert.Equal("0/5", Texto("Fabrica/Ingredientes/Lista/0/Cantidad"));
		O("pulsar Fabrica Fabricar");
		Assert.Equal("Missing materials.", Dialogo());
		Assert.Equal(3, IJ.Cantidad[0]);
		Assert.Equal(1, P.Fabricados);
	}

	[Fact]
	public void Fabricar_TodoONada()
	{
		Nuevo();
		Receta r = IJ.FB.Recetas[8];
		IJ.AgregarObjeto(262, 4, 189007);
		IJ.AgregarObjeto(275, 1, 189007);
		// Recipe 8 asks for 4 of item 262 and 2 of item 275. With one 275 it fails and spends
		// nothing; with two it succeeds and uses every one of both.
		Assert.False(IJ.Fabricar(r));
		Assert.Equal(4, IJ.Cantidad[262]);
		Assert.Equal(1, IJ.Cantidad[275]);
		Assert.False(IJ.RevisarSiExiste(r.ID));

		IJ.AgregarObjeto(275, 1, 189007);
		Assert.True(IJ.Fabricar(r));
		Assert.Equal(0, IJ.Cantidad[262]);
		Assert.Equal(0, IJ.Cantidad[275]);
		Assert.True(IJ.RevisarSiExiste(r.ID));
	}

	[Fact]
	public void CorreoSeCobraYCaduca()
	{
		Nuevo();
		AdminCorreo ac = IJ.GetComponent<AdminCorreo>();
		// The first argument is the number of days the mail lasts; a new three-day mail shows "2
		// days".
		ac.AgregarCorreo(new Correo().NuevoCorreo(3, TipoRegalo.Dinero, -1, 200), 189007);
		ac.AgregarCorreo(new Correo().NuevoCorreo(3, TipoRegalo.Vidas, -1, 1), 189007);
		ac.AgregarCorreo(new Correo().NuevoCorreo(3, TipoRegalo.Objeto, 43, 0), 189007);
		O("pulsar Inventario AdminCorreo.Abrir", "esperar 0.1");
		Assert.Equal("Motor 2", Texto("Correo/Lista/2/Nombre"));
		Assert.Equal("2 days", Texto("Correo/Lista/2/Tiempo"));

		// The gold mail goes once it is collected. The life mail is refused while lives are full,
		// so two mails stay. After losing 2 lives it adds one, giving 9.
		O("pulsar Correo/Lista/0 CobrarCorreo");
		Assert.Equal(200, P.Dinero);
		O("pulsar Correo/Lista/0 CobrarCorreo");
		Assert.Equal(2, ac.Correos.Count);
		P.CambiarVidas(-2);
		O("pulsar Correo/Lista/0 CobrarCorreo");
		Assert.Equal(9, P.Vidas);

		// 30 parts fill the bag, so the part mail stays with "No room in the bag." Removing part
		// slot 7 makes room, and the mail is then collected.
		for (int i = 0; i < 30; i++) IJ.AgregarObjeto(42, 0, 189007);
		O("esperar 0.1", "pulsar Correo/Lista/0 CobrarCorreo");
		Assert.Equal("No room in the bag.", Dialogo());
		IJ.BorrarObjeto(7, tipos.Pieza, TipoPieza.Motor);
		O("esperar 0.1", "pulsar Correo/Lista/0 CobrarCorreo");
		Assert.True(IJ.RevisarSiExiste(43));
		Assert.Empty(ac.Correos);
		ac.AgregarCorreo(new Correo().NuevoCorreo(3, TipoRegalo.Objeto, 10, 3), 189007);
		O("pulsar Inventario AdminCorreo.Abrir", "esperar 0.1", "pulsar Correo/Lista/0 CobrarCorreo");
		Assert.Equal(3, IJ.Cantidad[10]);

		// The restart shows that the collected gold and item 43 were saved, and that no mail came
		// back.
		InicioTests.Iniciar();
		O("esperar 0.1");
		Assert.Empty(IJ.GetComponent<AdminCorreo>().Correos);
		Assert.True(IJ.RevisarSiExiste(43));
		Assert.Equal(200, P.Dinero);
	}

	[Fact]
	public void Correo_CaducaPorDiasEnteros()
	{
		Nuevo();
		AdminCorreo ac = IJ.GetComponent<AdminCorreo>();
		// Expiry counts whole days: a 2-day mail is kept at 47 h and dropped at 48 h.
		Correo casi = new Correo().NuevoCorreo(2, TipoRegalo.Dinero, -1, 1);
		casi.Recibido = DateTime.Now.AddHours(-47);
		Correo vencido = new Correo().NuevoCorreo(2, TipoRegalo.Dinero, -1, 2);
		vencido.Recibido = DateTime.Now.AddHours(-48);
		ac.AgregarCorreo(casi, 189007);
		ac.AgregarCorreo(vencido, 189007);
		O("esperar 0.1");
		Assert.Equal(1, Assert.Single(ac.Correos).Cantidad);
	}

	[Fact]
	public void PremioDeEventoUnaSolaVez()
	{
		Nuevo();
		// Gold at 2000 starts an event that gives three of item 0 once. Closing the dialogue,
		// waiting or restarting does not give it again.
		P.CambiarDinero(2000, 189007);
		O("esperar 4");
		Assert.Equal("You are rich! Take three clocks.", Dialogo());
		Assert.Equal(3, IJ.Cantidad[0]);
		O("esperar 1", "pulsar Inventario Conversaciones.SeguirConversacion", "esperar 4");
		Assert.Null(Dialogo());
		Assert.Equal(3, IJ.Cantidad[0]);

		InicioTests.Iniciar();
		O("esperar 4");
		Assert.Null(Dialogo());
		Assert.Equal(3, IJ.Cantidad[0]);

		// Progress on levels 2 to 4 starts no event; reaching level 5 starts the next reward.
		for (int i = 2; i < 5; i++) P.SetLevelProgress(i, 1, 1);
		O("esperar 4");
		Assert.Null(Dialogo());
		P.SetLevelProgress(5, 1, 1);
		O("esperar 2");
		Assert.Equal("Level 5 reached! Take 500 gold.", Dialogo());
	}

	[Fact]
	public void ConversacionLetraALetraYAvance()
	{
		Nuevo();
		Text texto = IJ.Dialogos.transform.GetChild(2).GetChild(0).GetComponent<Text>();
		// The letters spread over about a second (two frames each here).
		O("pulsar Inventario Conversaciones.Iniciar 0", "esperar 0.2");
		Assert.Equal("Join", texto.text);
		O("pulsar Inventario Conversaciones.SeguirConversacion", "esperar 2");
		Assert.Equal("Join three equal candies.", texto.text);
		O("pulsar Inventario Conversaciones.SeguirConversacion", "esperar 1.5");
		Assert.Equal("Swap two neighbours to make a line.", texto.text);
		// Escape closes the conversation at once, before its last message.
		O("tecla Escape");
		Assert.False(IJ.Dialogos.activeSelf);
	}

	[Fact]
	public void AvatarElegidoSeGuarda()
	{
		Nuevo();
		O("pulsar Inventario AbrirSeleccionAvatar", "esperar 0.1");
		Assert.Equal(IJ.Avatars.Count, IJ.VentanaAvatars.transform.childCount);
		// The choice closes the avatar window, shows the sprite, and is saved, so the restart
		// keeps Foto 3.
		O("pulsar Avatares/Lista/3 SeleccionarAvatar", "esperar 0.1");
		Assert.Equal(3, P.Foto);
		Assert.False(IJ.VentanaAvatars.transform.parent.gameObject.activeSelf);
		Assert.Equal("Avatar 3", IJ.Foto.sprite.name);
		InicioTests.Iniciar();
		Assert.Equal(3, P.Foto);
	}

	[Fact]
	public void SonidoSeRecuerdaYLosBotonesDelNivelLoCambian()
	{
		Nuevo();
		// Turning EfectosActivos off sets the effects volume to 0. Both values are saved, so the
		// music slider and both volumes come back after the restart.
		O("pulsar Inventario MenuOpciones", "valor Musica 0.3", "valor EfectosActivos false", "esperar 0.1");
		Assert.Equal(0.3f, AudioManager.Instance.BGM.volume);
		Assert.Equal(0f, AudioManager.Instance.SFX.volume);
		InicioTests.Iniciar();
		O("esperar 0.1");
		Assert.Equal(0.3f, AudioManager.Instance.BGMSlider.value);
		Assert.Equal(0.3f, AudioManager.Instance.BGM.volume);
		Assert.Equal(0f, AudioManager.Instance.SFX.volume);

		// Level 1's intro (two messages), its rules, then the game with the sound buttons.
		O("pulsar Nivel1 ElegirNivel", "pulsar Inventario CambiarNivel", "esperar 2", "tecla Escape", "esperar 2", "tecla Escape", "tecla Escape");
		// MUSIC_ON restores the saved 0.3, not full volume.
		O("tocar MUSIC_OFF", "esperar 0.1");
		Assert.Equal(0f, AudioManager.Instance.BGM.volume);
		O("tocar MUSIC_ON", "esperar 0.1");
		Assert.Equal(0.3f, AudioManager.Instance.BGM.volume);
	}

	[Fact]
	public void ValoracionTrasDiezVictoriasYAvisoDeSalida()
	{
		Nuevo();
		// A count of 10 in CalificarJuego opens the rating prompt. No destroys it (Unity's == then
		// reports null) and stores 100 in Calificado.
		PlayerPrefs.SetInt("CalificarJuego", 10);
		O("esperar 0.1");
		Assert.True(IJ.CalificarUI.activeSelf);
		O("pulsar Calificar No", "esperar 0.1");
		Assert.True(IJ.CalificarUI == null);
		Assert.Equal(100, PlayerPrefs.GetInt("Calificado"));

		// Escape on the map asks to quit. Cancelar closes the dialogue, and Cerrar ends the
		// running game.
		O("tecla Escape", "esperar 1");
		Assert.Equal("Quit the game?", Dialogo());
		O("pulsar Salir Cancelar", "esperar 1.5");
		Assert.False(IJ.Dialogos.activeSelf);
		O("tecla Escape", "esperar 1", "pulsar Salir Cerrar");
		Assert.True(Anfitrion.Terminado);
	}
}
