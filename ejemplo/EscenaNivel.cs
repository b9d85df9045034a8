// Scenes 1..N (one level each): the objects, children at the indexes the code reads, components and the field
// values it looks up, with the level's settings from datos/niveles.json. Art is blank.
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using static Escena0;

/// <summary>
/// The level scene is rebuilt from scratch per call; the numbers on the UI lines mark the child
/// index each window takes under "UI".
/// </summary>
public static class EscenaNivel
{
	/// <summary>
	/// These counts size the coloured skin arrays and the ingredient skins.
	/// </summary>
	const int Colores = 7, Ingredientes = 6;

	/// <summary>A piece skin: a sprite named after it; coloured pieces carry a freezing candy mark.</summary>
	static GameObject Pieza(string nombre, bool congelante)
	{
		// The SpriteRenderer is added directly, not through C, so Serializados does not run on it.
		GameObject g = O(nombre);
		g.AddComponent<SpriteRenderer>().sprite = Blanco(nombre);
		if (congelante)
		{
			// The freeze mark holds the clock sprite at child 0 and the countdown TextMesh at
			// child 1.
			GameObject m = O("Congelante", g);
			CaramelosCongelantes cc = C<CaramelosCongelantes>(m);
			cc.SpriteContador = O("Reloj", m);
			cc.SpriteContador.AddComponent<SpriteRenderer>();
			cc.ContadorTexto = O("Cuenta", m).AddComponent<TextMesh>();
		}
		return Anfitrion.Prefab(g);
	}

	static GameObject[] Pieles(string nombre, int n, bool congelante)
	{
		GameObject[] p = new GameObject[n];
		// Skins are named by index, so Pieles("Caramelo", 7, true) gives Caramelo0 to Caramelo6.
		for (int i = 0; i < n; i++) p[i] = Pieza(nombre + i, congelante);
		return p;
	}

	/// <summary>A bar: BarManager easing ImagenBarra (child 0) with its percentage as child 1.</summary>
	static BarManager Barra(string nombre, GameObject padre)
	{
		// The bar image is created first (child 0) and the percentage text second (child 1).
		GameObject g = O(nombre, padre);
		BarManager b = C<BarManager>(g);
		b.Tipo = Tipodebarra.Horizontal;
		b.Suavizar = 0.1f;
		b.ImagenBarra = I("Barra", g);
		b.MostrarTexto = true;
		b.Texto = T("Porcentaje", g);
		return b;
	}

	/// <summary>A goal holder (candy or ingredient, whose bar is full at 1): image, child 0 the bar's image; the bar on the root.</summary>
	static GameObject Meta(string nombre, float maximo)
	{
		// The bar is built at the root with no parent, then gets its own Image and is switched to
		// vertical, so Barra stays child 0; Caramelo fills at 100 and Ingrediente at 1.
		BarManager b = Barra(nombre, null);
		C<Image>(b.gameObject);
		b.Tipo = Tipodebarra.Vertical;
		b.ValorMaximo = maximo;
		return Anfitrion.Prefab(b.gameObject);
	}

	static GameObject Rejilla(string nombre, GameObject padre)
	{
		GameObject g = O(nombre, padre);
		C<GridLayoutGroup>(g).cellSize = new Vector2(40, 40);
		return g;
	}

	/// <summary>A row holding one text (the row is what the code hides), plus a check mark when marca.</summary>
	static Text Fila(string nombre, GameObject padre, bool activo, out GameObject marca)
	{
		// The row holds the text at child 0 and a hidden check mark at child 1, which is handed
		// back through marca.
		GameObject f = O(nombre, padre, activo);
		Text t = T("Cantidad", f);
		marca = O("Hecho", f, false);
		return t;
	}

	/// <summary>Item buttons: child 0 Fondo with 0 the icon and 1 the lock.</summary>
	static BotonConsumible BotonObjeto(string nombre, GameObject padre, int id)
	{
		// Fondo is child 0 holding the icon at 0 and the lock at 1; the hidden glow with its
		// Animator is the button's child 1.
		GameObject g = O(nombre, padre);
		BotonConsumible b = C<BotonConsumible>(g);
		b.ID = id;
		GameObject fondo = O("Fondo", g);
		b.Objeto = Icono(fondo);
		I("Candado", fondo);
		GameObject brillo = O("Brillo", g, false);
		C<Image>(brillo);
		b.AC = C<Animator>(brillo);
		return b;
	}

	static GameObject Ventana(string nombre, GameObject padre, string titulo)
	{
		// The window starts hidden with its title text as child 0.
		GameObject v = O(nombre, padre, false);
		T("Titulo", v, titulo);
		return v;
	}

	public static void Construir(int nivel)
	{
		// nivel counts from 1, so level 1 reads entry 0 of niveles.json.
		JsonElement datos = Datos.Leer("niveles.json")[nivel - 1];

		// Prefabs: piece skins, goal holders, rule text, effects.
		GameObject regla = Anfitrion.Prefab(C<Text>(O("Regla")).gameObject);
		GameObject caramelo = Meta("Caramelo", 100);
		GameObject ingrediente = Meta("Ingrediente", 1);
		// efectos[i] holds the prefab for (animType)i, and each effect object is named after that
		// enum value.
		GameObject[] efectos = new GameObject[17];
		for (int i = 0; i < efectos.Length; i++)
		{
			GameObject e = O(((animType)i).ToString());
			// Only these cases get components; every other effect stays an empty named object
			// before becoming a prefab.
			switch ((animType)i)
			{
				case animType.NOMOREMOVES:
					C<NoMoreMoves>(e);
					C<CambiarZ>(e).z = -5;
					e.AddComponent<TextMesh>().text = "No more moves";
					break;
				case animType.BOMB:
				case animType.GLOBALDESTROY:
					e.AddComponent<ParticleSystem>();
					ColorParticulas cp = C<ColorParticulas>(e);
					cp.Tiempo = 0.2f;
					cp.Colores = new[] { Color.red, Color.yellow };
					break;
				case animType.STAR:
				case animType.RAINBOW:
					C<Rotate>(e);
					break;
				case animType.CONVERTSPEC:
					C<AudioSource>(e);
					EfectosEspeciales ee = C<EfectosEspeciales>(e);
					ee.TocarInicio = true;
					ee.EfectosSonido = new[] { Sonido("Especial") };
					break;
			}
			efectos[i] = Anfitrion.Prefab(e);
		}

		// The level: "Nivel" (IniciarJuego.NivelJuego, off until the game starts) holds GameManagerPanel.
		GameObject nivelJuego = O("Nivel", null, false);
		// The whole board hangs under Nivel, which starts inactive.
		GameObject gmp = O("GameManagerPanel", nivelJuego);
		GameObject piezas = O("PieceManager", gmp);
		// Coloured skins get seven entries each, the two specials one each, and the ingredients
		// six; only the normal candies carry the freeze mark.
		C<NormalPiece>(piezas).skin = Pieles("Caramelo", Colores, true);
		C<HorizontalPiece>(piezas).skin = Pieles("Horizontal", Colores, false);
		C<VerticalPiece>(piezas).skin = Pieles("Vertical", Colores, false);
		C<BombPiece>(piezas).skin = Pieles("Bomba", Colores, false);
		C<SpecialFive>(piezas).skin = Pieles("Cinco", 1, false);
		C<SpecialSix>(piezas).skin = Pieles("Seis", 1, false);
		C<TreasurePiece>(piezas).skin = Pieles("Ingrediente", Ingredientes, false);
		C<ShadedPanel>(piezas);
		// GameManager is added directly, not through C, so its fields get no serialized defaults.
		GameManager gm = gmp.AddComponent<GameManager>();
		gm.boardWidth = gm.boardHeight = 8;
		gm.pieceManager = piezas;
		// Creams: a centre block, two hits in its middle.
		gm.cremas = new int[64];
		// Cream hits are stored at x + y × 8; this fills the 4×4 block x,y = 2..5 with 1 and its
		// inner 2×2 (3..4) with 2, for example (2,2) → index 18 = 1 and (3,3) → 27 = 2, and leaves
		// the rest at 0.
		for (int x = 2; x < 6; x++)
			for (int y = 2; y < 6; y++) gm.cremas[x + y * gm.boardWidth] = x > 2 && x < 5 && y > 2 && y < 5 ? 2 : 1;
		GameObject crema = O("Crema");
		C<DesactivarCremas>(crema);
		gm.cremaPrefab = Anfitrion.Prefab(crema);
		WinningConditions wc = C<WinningConditions>(gmp);
		// The level's entry from niveles.json fills this WinningConditions, and only the fields it
		// declares are set.
		Datos.Llenar(wc, datos);
		DropManager dm = C<DropManager>(gmp);
		dm.Items = new[] { new Drop(), new Drop(), new Drop() };
		AudioPlayer ap = C<AudioPlayer>(gmp);
		ap.bgm = new[] { Sonido("Nivel " + nivel) };
		// The end and conversion sounds are set on clips inside existing fields, while the music
		// is a new one-clip array named after the level.
		ap.gameOverSoundFx.clip = Sonido("Fin");
		ap.convertingSpecialFx.clip = Sonido("Convertir");
		gm.audioScript = ap;
		AnimManager am = C<AnimManager>(gmp);
		am.efectos = efectos;
		gm.animScript = am;
		wc.PanelBG = O("PanelBG", gmp);
		wc.BarraTiempo = Barra("BarraTiempo", gmp);
		wc.timeText = O("Tiempo", gmp).AddComponent<TextMesh>();
		wc.CollectPanelCandyPrefab = caramelo;
		wc.IngredientePrefab = ingrediente;
		wc.SpriteReloj = Blanco("Reloj");
		wc.EngraneBasico = Blanco("Engrane");

		GameObject audio = O("AudioSource BGM");
		C<AudioSource>(audio);
		C<AudioSource>(O("AudioSource SFX"));

		// "Juego": IniciarJuego; its child 0 holds the UI, the share menu at child 14.
		GameObject juego = O("Juego");
		IniciarJuego ij = C<IniciarJuego>(juego);
		// UI is Juego's only child, and the trailing numbers below give the child index of each
		// object under UI.
		GameObject ui = O("UI", juego);
		ij.WC = wc;
		ij.NivelJuego = nivelJuego;
		ij.ReglasTextPrefab = regla;

		ij.Fondo = I("Fondo", ui).gameObject;                                                          // 0
		ij.Reglas = O("Reglas", ui, false);                                                            // 1
		// The rules panel is positioned 40 units up.
		C<ActualizarPosicion>(ij.Reglas).Posicion = new Vector3(0, 40, 0);
		Multi("Titulo", ij.Reglas, "Reglas", "Rules", "Règles", "Regeln", "Regole");
		ij.BGTexto = O("Lista", ij.Reglas);
		ij.BotonIniciar = O("BotonIniciar", ij.Reglas);
		Multi("Texto", ij.BotonIniciar, "Iniciar", "Start", "Commencer", "Starten", "Inizia");

		GameObject jugando = ij.UIJugando = O("UIJugando", ui, false);                                  // 2
		wc.Puntos = T("Puntos", jugando, "0");
		wc.TextoMovimientos = T("Movimientos", jugando);
		wc.Crema = Fila("Cremas", jugando, true, out _);
		// CollectGamePanel and placeholderPanel point at the same grid.
		wc.CollectGamePanel = wc.placeholderPanel = Rejilla("CollectGamePanel", jugando);
		wc.IngredientesUI = Rejilla("IngredientesUI", jugando);
		wc.UIObjetos = O("Objetos", jugando, false);
		wc.BarraEnergia = Barra("Energia", wc.UIObjetos);
		wc.CantidadEnergia = T("CantidadEnergia", wc.UIObjetos);
		// Five item buttons with IDs 0..4 sit after the energy bar and its text.
		for (int i = 0; i < 5; i++) BotonObjeto("Boton" + i, wc.UIObjetos, i);
		wc.UIObjetosTutorial = O("ObjetosTutorial", jugando, false);
		wc.BarraEnergiaTutorial = Barra("Energia", wc.UIObjetosTutorial);
		wc.CantidadEnergiaTutorial = T("CantidadEnergia", wc.UIObjetosTutorial);
		// The tutorial buttons carry ID -1 and each gets a new Item holding only the ID 4, 0 or
		// 14, with one use.
		int[] tutorial = { 4, 0, 14 };
		for (int i = 0; i < tutorial.Length; i++)
		{
			BotonConsumible b = BotonObjeto("Boton" + i, wc.UIObjetosTutorial, -1);
			b.Consumible = new Item { ID = tutorial[i] };
			b.Usos = 1;
		}
		GameObject maquina = O("Maquina", jugando);
		wc.Maquina = C<Animator>(maquina);
		wc.MaquinaSlot = Slot("Slot", maquina, tipos.DBItem);
		wc.Fabricacion = Barra("Fabricacion", maquina);
		// Two gear images follow the slot and bar inside Maquina.
		wc.Engranes = new[] { I("Engrane0", maquina), I("Engrane1", maquina) };
		GameObject sonido = O("Sound Buttons", jugando);
		C<FXToggle>(sonido);
		// The four sound buttons are children of Sound Buttons in the array's order, each tagged
		// with its own type.
		foreach (soundButtonType s in new[] { soundButtonType.FX_ON, soundButtonType.FX_OFF, soundButtonType.MUSIC_ON, soundButtonType.MUSIC_OFF })
			C<FXTracker>(O(s.ToString(), sonido)).IamA = s;
		// Head-to-head: the rival's data, goals, the item the rival used and the rival's smoke and freeze.
		GameObject pvp = wc.PVPUI = O("PVPUI", jugando);
		// The rival's panel starts hidden, while the rival's cream row and goal grids stay
		// visible.
		wc.DatosOponente = O("DatosOponente", pvp, false);
		wc.Nombre = T("Nombre", wc.DatosOponente);
		wc.AvatarRival = I("Avatar", wc.DatosOponente);
		wc.PuntosRival = T("Puntos", wc.DatosOponente);
		wc.MovimientosRival = T("Movimientos", wc.DatosOponente);
		// The rival's cream row keeps no check mark; the out value is discarded.
		wc.CremaRival = Fila("CremasRival", pvp, true, out _);
		wc.CaramelosRivalUI = Rejilla("CaramelosRival", pvp);
		wc.IngredientesRivalUI = Rejilla("IngredientesRival", pvp);
		// Inside the rival item window: title, slot, name, avatar and then item name, in that
		// child order.
		GameObject vo = wc.VentanaObjetoOponente = O("ObjetoOponente", pvp, false);
		T("Titulo", vo, "Rival item");
		Slot("Objeto", vo, tipos.DBItem);
		T("Nombre", vo);
		I("Avatar", vo);
		T("NombreObjeto", vo);
		wc.BombaHumoRival = O("HumoRival", pvp, false);
		wc.PanelCongeladoRival = O("CongeladoRival", pvp, false);

		wc.MenuPausa = Ventana("MenuPausa", ui, "Pausa");                                              // 3

		GameObject v = wc.VentanaVictoria = Ventana("VentanaVictoria", ui, "Win");                     // 4
		// The win window's VentanaFinal waits 0.3 and eases with 0.2.
		VentanaFinal vf = C<VentanaFinal>(v);
		vf.Suavizar = 0.2f;
		vf.TiempoEspera = 0.3f;
		GameObject estrellas = O("Estrellas", v);
		// Three stars, each with its own Animation component, become the window's OnStars.
		vf.OnStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			vf.OnStars[i] = O("Estrella" + i, estrellas);
			C<Animation>(vf.OnStars[i]);
		}
		GameObject botones = O("Botones", v);
		O("Inicio", botones);
		vf.ReiniciarNivel = O("Repetir", botones);
		vf.ProximoNivel = O("Proximo", botones);
		vf.PuntuacionText = T("Puntuacion", v);
		vf.Mejor = T("Mejor", v);
		GameObject compartir = O("Compartir", v);
		O("Facebook", compartir);
		O("Invitar", compartir);
		GameObject panel = O("Panel", compartir);
		O("Marco", panel);
		I("Logo", panel);
		I("Captura", panel);
		Multi("Texto", O("BotonCompartir", panel), "Compartir", "Share", "Partager", "Teilen", "Condividi");
		// The drop panel and all three drop slots start hidden, and the slots fill the drop
		// manager's array by index.
		dm.ObjetosDrop = O("Drops", v, false);
		dm.slots = new Slots[3];
		for (int i = 0; i < 3; i++)
		{
			dm.slots[i] = Slot("Drop" + i, dm.ObjetosDrop, tipos.DBItem);
			dm.slots[i].gameObject.SetActive(false);
		}
		T("Cantidad", O("Oro", v));
		wc.Mundial = O("Mundial", v, false);
		// Three hidden Jugador texts, each with a Puntos text as its only child, matching the
		// map's Mundial panel.
		for (int i = 0; i < 3; i++) T("Puntos", T("Jugador" + i, wc.Mundial, "", false).gameObject);
		GameObject fuegos = O("Fuegos", v);
		// Three fireworks start hidden under Fuegos.
		vf.IncluirFuegos = true;
		vf.FuegosArtificiales = new GameObject[3];
		for (int i = 0; i < 3; i++) vf.FuegosArtificiales[i] = O("Fuego" + i, fuegos, false);

		GameObject d = wc.VentanaDerrota = Ventana("VentanaDerrota", ui, "Lose");                      // 5
		VentanaFinal df = C<VentanaFinal>(d);
		// The defeat window has no stars, so it gets an empty array rather than the three used on
		// the win window.
		df.OnStars = new GameObject[0];
		GameObject metas = O("Objetivos", d);
		// Each goal row starts hidden, and its check mark goes straight into the matching Sprite
		// field through the out parameter.
		df.Puntos = Fila("Puntos", metas, false, out df.PuntosSprite);
		df.Caramelos = Fila("Caramelos", metas, false, out df.CaramelosSprite);
		df.Cremas = Fila("Cremas", metas, false, out df.CremasSprite);
		df.Ingredientes = Fila("Ingredientes", metas, false, out df.IngredientesSprite);
		// The lives text sits at Vidas/Fila/Cantidad.
		df.Vidas = T("Cantidad", O("Fila", O("Vidas", d)));
		botones = O("Botones", d);
		df.ReiniciarNivel = O("Repetir", botones);
		// On the defeat window the next-level button starts hidden, while repeat stays shown.
		df.ProximoNivel = O("Proximo", botones, false);
		// SaltarConAds goes on Saltar/Boton, and the multilingual Texto is a child of that same
		// button.
		Multi("Texto", C<SaltarConAds>(O("Boton", O("Saltar", botones))).gameObject, "Saltar", "Skip", "Passer", "Überspringen", "Salta");

		wc.VentanaVictoriaPvp = Ventana("VentanaVictoriaPvp", ui, "You won the match");               // 6
		wc.VentanaDerrotaPvp = Ventana("VentanaDerrotaPvp", ui, "You lost the match");                // 7
		wc.VentanaDesconectado = Ventana("VentanaDesconectado", ui, "Connection lost");              // 8
		wc.VentanaOponenteDesconectado = Ventana("VentanaOponenteDesconectado", ui, "The rival left"); // 9

		// The freeze screen: its Animator's "Congelar" clip fills child 0's image.
		GameObject hielo = O("PantallaCongelar", ui);                                                  // 10
		// PantallaCongelar and PanelCongelado refer to the same Animator.
		wc.PantallaCongelar = wc.PanelCongelado = C<Animator>(hielo);
		Image fill = I("Hielo", hielo);
		// Hielo's fill starts at 0, and the "Congelar" clip callbacks set it to 1 with true and
		// back to 0 with false.
		fill.fillAmount = 0;
		wc.PanelCongelado.AgregarClip("Congelar", true, a => fill.fillAmount = 1);
		wc.PanelCongelado.AgregarClip("Congelar", false, a => fill.fillAmount = 0);
		wc.BombaHumo = O("BombaHumo", ui, false);                                                      // 11
		wc.Ventilador = O("Ventilador", ui, false);                                                    // 12
		// GameOver has no field pointing at it, and it keeps MenuCompartir at index 14.
		O("GameOver", ui, false);                                                                      // 13
		GameObject menuCompartir = O("MenuCompartir", ui, false);                                      // 14
		T("Texto", menuCompartir, "Share");
		I("Captura", menuCompartir);
	}
}
