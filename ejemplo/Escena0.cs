// Scene 0 (map and menus): the objects, children at the indexes the code reads, components and the field
// values it looks up, with values from datos/. Art is blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using DataManager.GameLogic;
using QuizRacer.MenuPanels;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each helper below builds a hierarchy in which child order follows creation order, because the
/// scene's code reads children by index, so reordering calls inside a helper shifts those indexes.
/// </summary>
public static class Escena0
{
	/// <summary>
	/// The object is parented first and deactivated afterwards, so with activo false it is created
	/// active and then switched off; its own children stay activeSelf true but are inactive in the
	/// hierarchy.
	/// </summary>
	internal static GameObject O(string nombre, GameObject padre = null, bool activo = true)
	{
		GameObject g = new GameObject(nombre);
		if (padre != null) g.transform.SetParent(padre.transform);
		if (!activo) g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Datos.Serializados runs right after AddComponent, so null serialized arrays, lists and
	/// [Serializable] class fields start out empty, as in a loaded scene; any field the caller
	/// assigns afterwards replaces those defaults.
	/// </summary>
	internal static T C<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		Datos.Serializados(c);
		return c;
	}

	internal static Text T(string nombre, GameObject padre, string texto = "", bool activo = true)
	{
		// The text becomes the only component on a new child of padre, so the returned Text's
		// gameObject can serve as a parent for deeper rows, as the Jugador/Puntos rows do.
		Text t = C<Text>(O(nombre, padre, activo));
		t.text = texto;
		return t;
	}

	internal static Image I(string nombre, GameObject padre, bool activo = true)
	{
		return C<Image>(O(nombre, padre, activo));
	}

	internal static Text Multi(string nombre, GameObject padre, params string[] textos)
	{
		// Every call passes five texts, matching the five language indexes listed in MenuIdioma
		// and the five copies Datos.Valor makes from a plain JSON string.
		Text t = T(nombre, padre);
		C<TextoMultiLenguaje>(t.gameObject).Textos = textos;
		return t;
	}

	static Slider Deslizador(string nombre, GameObject padre, float min, float max, float valor)
	{
		// The value is set after both bounds, so it falls in the range just given; for example
		// 5000, 20000, 10000 leaves the points slider at 10000.
		Slider s = C<Slider>(O(nombre, padre));
		s.maxValue = max;
		s.minValue = min;
		s.value = valor;
		return s;
	}

	static Toggle Interruptor(string nombre, GameObject padre, bool on)
	{
		// Only isOn is set; the toggle has no graphic or group attached.
		Toggle t = C<Toggle>(O(nombre, padre));
		t.isOn = on;
		return t;
	}

	internal static Sprite Blanco(string nombre)
	{
		// The sprite has no texture and an empty rect; its name is the only thing that tells one
		// placeholder from another.
		Sprite s = Sprite.Create(null, new Rect(), Vector2.zero);
		s.name = nombre;
		return s;
	}

	internal static AudioClip Sonido(string nombre)
	{
		// Each clip gets only a name and a length of one second; no sample data is attached.
		return new AudioClip { name = nombre, length = 1f };
	}

	/// <summary>A slot: 0 Objeto (icon, count, extra mark), 1 frame, 2 quality glow, 3 star, 4 premium mark.</summary>
	internal static Slots Slot(string nombre, GameObject padre, tipos tipo = tipos.Pieza)
	{
		// The Image goes on the slot's root before Slots, and Icono runs first so that Objeto is
		// child 0; Extra is then Objeto's child 1, after Cantidad.
		GameObject g = O(nombre, padre);
		C<Image>(g);
		Slots s = C<Slots>(g);
		s.Tipo = tipo;
		s.Objeto = Icono(g);
		I("Extra", s.Objeto);
		I("Marco", g);
		// Brillo starts inactive and holds the slot's Animator, so the glow only shows when
		// something activates it.
		GameObject brillo = O("Brillo", g, false);
		C<Image>(brillo);
		s.AC = C<Animator>(brillo);
		I("Estrella", g);
		I("Premium", g, false);
		return s;
	}

	/// <summary>The dragged icon: image, canvas group, and the count as child 0.</summary>
	internal static GameObject Icono(GameObject padre)
	{
		// Cantidad is the icon's only child, so it sits at index 0 under the image and canvas
		// group.
		GameObject o = O("Objeto", padre);
		C<Image>(o);
		C<CanvasGroup>(o);
		T("Cantidad", o);
		return o;
	}

	/// <summary>Seven stat rows, hidden: child 0 the value, child 1/child 0 the equipped value.</summary>
	static GameObject Estadisticas(string nombre, GameObject padre)
	{
		// The rows are created in this fixed order and each holds Valor at 0 and Equipado at 1,
		// with the equipped text one level deeper; EstatusUI at 362 lists the same seven names in
		// a different order.
		GameObject g = O(nombre, padre, false);
		foreach (string s in new[] { "Movimientos", "Tiempo", "Espera", "Gravedad", "Consumo", "Energia", "Recarga" })
		{
			GameObject fila = O(s, g);
			T("Valor", fila);
			T("Equipado", O("Equipado", fila));
		}
		return g;
	}

	internal static GameObject Prefab(GameObject g)
	{
		// The object is registered under its own name, so a JSON string such as "Slot" in a
		// GameObject field resolves through Datos.Valor; registering a second object with the same
		// name replaces the first, and g itself is returned, not the registered value.
		Datos.Prefabs[g.name] = Anfitrion.Prefab(g);
		return g;
	}

	public static void Construir()
	{
		// Emptying the table first keeps prefabs from an earlier build out of this one; it has to
		// happen before any Prefab call or JSON fill below.
		Datos.Prefabs.Clear();
		C<GoogleManager>(O("GoogleManager"));
		C<ReiniciarMJ>(O("ReiniciarMJ"));

		// Prefabs.
		Slots slot = Slot("Slot", null);
		Prefab(slot.gameObject);
		GameObject avatar = O("Avatar");
		// The same GameObject carries both the CambiarAvatar and the Image it points at.
		C<CambiarAvatar>(avatar).Avatar = C<Image>(avatar);
		Prefab(avatar);
		// C returns the Text, so .gameObject is what gets registered as "Regla" and later handed
		// to every level button as its text prefab.
		GameObject regla = Prefab(C<Text>(O("Regla")).gameObject);
		GameObject ingrediente = O("Ingrediente");
		C<Text>(ingrediente);
		T("Cantidad", ingrediente);
		Prefab(ingrediente);

		// The mail button is built once here and becomes both a named prefab and AdminCorreo's
		// BotonCorreoPrefab at 435.
		GameObject bc = O("BotonCorreo");
		BotonCorreo correo = C<BotonCorreo>(bc);
		correo.Icono = I("Icono", bc);
		correo.Nombre = T("Nombre", bc);
		correo.Cantidad = T("Cantidad", bc);
		correo.TiempoRestante = T("Tiempo", bc);
		GameObject oro = O("Oro", bc);
		C<GridLayoutGroup>(oro);
		correo.ImagenDinero = I("ImagenOro", oro);
		// The frame is a child of the gold image, not of Oro, so Oro's grid lays out only
		// ImagenOro and Dinero.
		I("Marco", correo.ImagenDinero.gameObject);
		correo.Dinero = T("Dinero", oro);
		Prefab(bc);

		GameObject bt = O("BotonTienda");
		C<Image>(bt);
		BotonTienda tienda = C<BotonTienda>(bt);
		tienda.Nombre = T("Nombre", bt);
		tienda.Icono = Slot("Icono", bt, tipos.DBItem);
		tienda.Cantidad = T("Cantidad", bt);
		tienda.CantidadComprar = T("CantidadComprar", bt);
		tienda.Precio = T("Precio", bt);
		tienda.BotonComprar = O("Comprar", bt, false);
		// A 1 to 1 range with value 1 makes the purchase amount fixed until the range is changed;
		// the slider is hidden right after.
		tienda.CambiarCantidad = Deslizador("CambiarCantidad", bt, 1, 1, 1);
		tienda.CambiarCantidad.gameObject.SetActive(false);
		tienda.SonidoComprar = Sonido("Comprar");
		Prefab(bt);

		GameObject bf = O("BotonFabrica");
		BotonFabrica fab = C<BotonFabrica>(bf);
		fab.Nombre = T("Nombre", bf);
		fab.Icono = Slot("Icono", bf, tipos.DBItem);
		fab.Cantidad = T("Cantidad", bf);
		fab.BotonSeleccionar = O("Seleccionar", bf, false);
		Prefab(bf);

		GameObject nube = O("NubeLocal");
		C<AdministradorDatos>(nube);
		T("Nube", nube, "Cloud");
		T("Local", nube, "Local");
		Prefab(nube);
		GameObject salir = O("Salir");
		C<CerrarJuego>(salir);
		T("Cerrar", salir, "Quit");
		T("Cancelar", salir, "Cancel");
		Prefab(salir);

		// The persistent root (Inventario's parent, kept by DontDestroyOnLoad).
		GameObject raiz = O("Canvas");
		// Inventario and the managers on it share one GameObject under the root, so Componente at
		// 535 finds Conversaciones, AdminCorreo, AdminEventos and Tienda when the JSON files name
		// them.
		GameObject inv = O("Inventario", raiz);
		Inventario ij = C<Inventario>(inv);
		Conversaciones conv = C<Conversaciones>(inv);
		AdminCorreo ac = C<AdminCorreo>(inv);
		AdminEventos ae = C<AdminEventos>(inv);
		Tienda ti = C<Tienda>(inv);
		// The WinningConditions is added and immediately disabled, so it holds values without its
		// Unity callbacks running.
		C<WinningConditions>(inv).enabled = false;
		ij.Anim = C<Animator>(inv);

		// This single Detalles panel is shared by Inventario, Tienda at 427 and Fabrica at 453,
		// along with its stat block.
		GameObject detalles = O("Detalles", inv, false);
		T("Descripcion", detalles);
		T("Nombre", detalles);
		ij.DatosObjeto = detalles;
		ij.ObjetoEstatus = Estadisticas("EstatusObjeto", detalles);
		ij.ConsumibleEstatus = O("EstatusConsumible", detalles, false);
		T("Espera", O("Espera", ij.ConsumibleEstatus));
		T("Consumo", O("Consumo", ij.ConsumibleEstatus));

		GameObject mochila = O("Mochila", inv, false);
		ij.Mochila = mochila;
		// The clip "Abierto" gets two callbacks: with true the lambda shows the backpack, with
		// false it hides it, so the Animator drives Mochila's visibility.
		ij.Anim.AgregarClip("Abierto", true, a => mochila.SetActive(true));
		ij.Anim.AgregarClip("Abierto", false, a => mochila.SetActive(false));
		GameObject equipo = O("Equipo", mochila);
		// Five equipment slots Equipado0..Equipado4 carry IDs 0..4 equal to their index, each with
		// the icon at child 0 and a hidden glow at child 1.
		for (int i = 0; i < 5; i++)
		{
			GameObject g = O("Equipado" + i, equipo);
			Equipados e = C<Equipados>(g);
			e.ID = i;
			e.IJ = ij;
			e.Objeto = Icono(g);
			GameObject brillo = O("Brillo", g, false);
			C<Image>(brillo);
			e.AC = C<Animator>(brillo);
		}
		foreach (string s in new[] { "Piezas", "Consumibles", "Materiales" })
		{
			GameObject panel = O(s, mochila);
			T("Titulo", panel, s);
			O("Lista", panel);
		}
		GameObject objetos = O("Objetos", mochila);
		// Five consumable buttons Boton0..Boton4 with IDs 0..4; under each, Fondo holds the icon
		// at 0 and the lock at 1.
		for (int i = 0; i < 5; i++)
		{
			GameObject g = O("Boton" + i, objetos);
			BotonConsumible b = C<BotonConsumible>(g);
			b.ID = i;
			b.IJ = ij;
			GameObject fondo = O("Fondo", g);
			b.Objeto = Icono(fondo);
			I("Candado", fondo);
		}
		GameObject confirmar = O("Confirmar", mochila, false);
		T("Texto", confirmar, "?");
		// The trash can only gets a reference to the hidden confirmation panel; the panel's "?"
		// text is its only child.
		C<Descartar>(O("Papelera", mochila)).MenuSeleccion = confirmar;
		C<UIManager>(O("Quitar", mochila));
		ij.EstatusUI = O("Estatus", mochila);
		// These rows are named like the Estadisticas rows but in another order, and each has just
		// the Valor text.
		foreach (string s in new[] { "Energia", "Recarga", "Espera", "Gravedad", "Tiempo", "Consumo", "Movimientos" }) T("Valor", O(s, ij.EstatusUI));

		// The map: Mapa/0/0/1 holds one BotonNivel per level, in level order.
		ij.Mapa = O("Mapa", raiz);
		// Scroll is Mapa's child 0, Contenido is Scroll's child 0, and Fondo is created before
		// Niveles so that Niveles ends up at Mapa/0/0/1, where the level buttons go.
		GameObject contenido = O("Contenido", O("Scroll", ij.Mapa));
		O("Fondo", contenido);
		GameObject niveles = O("Niveles", contenido);

		ij.Menu = O("Menu", raiz);
		ij.Nombre = T("Nombre", O("Cuenta", ij.Menu));
		ij.Foto = I("Foto", ij.Menu);
		// The gift panel starts hidden and is also handed to the ads manager as BotonRegalo at
		// 463.
		GameObject regalo = O("Regalo", ij.Menu, false);
		Multi("Texto", regalo, "Regalo", "Gift", "Cadeau", "Geschenk", "Regalo");
		ij.Botones = O("Botones", raiz);

		ij.MenuNivel = O("MenuNivel", raiz, false);
		O("Cerrar", ij.MenuNivel);
		T("Texto", O("Titulo", ij.MenuNivel));
		Multi("Texto", O("Jugar", ij.MenuNivel), "Jugar", "Play", "Jouer", "Spielen", "Gioca");
		O("Objetos", ij.MenuNivel);
		O("Reglas", ij.MenuNivel);
		GameObject drops = O("Drops", ij.MenuNivel);
		GameObject puntuacion = O("Puntuacion", ij.MenuNivel);
		C<Image>(puntuacion);
		Multi("Titulo", puntuacion, "Mejor", "Best", "Meilleur", "Beste", "Migliore");
		O("Fondo", puntuacion);
		T("Texto", O("Mejor", puntuacion));
		GameObject mundial = O("Mundial", puntuacion, false);
		// Three hidden Jugador texts, each with a Puntos text as its only child; T returns a Text,
		// so .gameObject is used as the parent.
		for (int i = 0; i < 3; i++) T("Puntos", T("Jugador" + i, mundial, "", false).gameObject);

		ij.Dialogos = O("Dialogos", raiz, false);
		O("Fondo", ij.Dialogos);
		I("Avatar", ij.Dialogos);
		T("Texto", O("Caja", ij.Dialogos));

		ij.MenuCambioIdioma = O("MenuIdioma", raiz, false);
		Multi("Titulo", ij.MenuCambioIdioma, "Idioma", "Language", "Langue", "Sprache", "Lingua");
		T("Idiomas", ij.MenuCambioIdioma, "0 Español  1 English  2 Français  3 Deutsch  4 Italiano");

		GameObject avatares = O("Avatares", raiz, false);
		ij.VentanaAvatars = O("Lista", avatares);
		ij.CalificarUI = O("Calificar", raiz, false);
		C<Valorar>(ij.CalificarUI);
		T("Texto", ij.CalificarUI, "Rate the game?");

		DatosUI dui = C<DatosUI>(O("DatosUI", raiz));
		// The flag is set before the three texts are assigned.
		dui.ActivarAmechaCoint = true;
		dui.Dinero = T("Dinero", dui.gameObject);
		dui.AmechaCoint = T("AmechaCoint", dui.gameObject);
		dui.Vidas = T("Cantidad", O("Vidas", dui.gameObject));

		GameObject audio = O("AudioManager", raiz);
		AudioManager am = C<AudioManager>(audio);
		C<AudioSource>(O("BGM", audio));
		C<AudioSource>(O("SFX", audio));
		ij.Opciones = O("Opciones", raiz, false);
		// The options panel holds a toggle and a slider for music and the same for effects, both
		// at full volume and switched on.
		am.ActivarBGM = Interruptor("MusicaActiva", ij.Opciones, true);
		am.BGMSlider = Deslizador("Musica", ij.Opciones, 0, 1, 1);
		am.ActivarSFX = Interruptor("EfectosActivos", ij.Opciones, true);
		am.SFXSlider = Deslizador("Efectos", ij.Opciones, 0, 1, 1);

		GameObject tiendaUI = O("Tienda", raiz, false);
		ti.TiendaUI = tiendaUI;
		ti.VentanaTienda = O("Lista", tiendaUI);
		// The shop reuses the BotonTienda built above as its button prefab, so both share one
		// object.
		ti.BotonTiendaPrefab = bt;
		ti.DatosObjeto = detalles;
		ti.Estatus = ij.ObjetoEstatus;
		ti.Dinero = Blanco("Oro");
		ti.AmechaCoint = Blanco("AmechaCoint");
		ti.Vidas = Blanco("Vidas");

		ac.CorreoUI = O("Correo", raiz, false);
		ac.VentanaCorreo = O("Lista", ac.CorreoUI);
		ac.BotonCorreoPrefab = bc;

		// The factory: its children open and close together; Ventana/Recetas/Lista gets the recipe buttons.
		GameObject fg = O("Fabrica", raiz);
		Fabrica fb = C<Fabrica>(fg);
		ij.FB = fb;
		fb.IJ = ij;
		// Recetas starts inactive inside an inactive Ventana, so both levels must be switched on
		// before the recipe list shows.
		fb.SeleccionObjetos = O("Recetas", O("Ventana", fg, false), false);
		fb.Botones = O("Lista", fb.SeleccionObjetos);
		GameObject resultado = O("Resultado", fg, false);
		fb.Objeto = Slot("Objeto", resultado, tipos.DBItem);
		fb.BotonFabricar = O("Fabricar", resultado);
		fb.Nombre = T("Nombre", resultado);
		GameObject ingr = O("Ingredientes", fg, false);
		// ListaIngredientes is the text at Ingredientes' child 0, and the empty Lista at child 1
		// is where ingredient rows can go.
		fb.ListaIngredientes = T("Texto", ingr);
		O("Lista", ingr);
		fb.TextoIngredientePrefab = ingrediente;
		fb.BotonFabricaPrefab = bf;
		fb.DatosObjeto = detalles;
		fb.Estatus = ij.ObjetoEstatus;
		fb.ConsumibleEstatus = ij.ConsumibleEstatus;
		fb.SonidoFabricado = Sonido("Fabricado");

		GameObject anuncios = O("UnityADSManager", raiz);
		UnityADSManager ads = C<UnityADSManager>(anuncios);
		ads.ObjetoAdquirido = O("ObjetoAdquirido", anuncios, false);
		// The prize slot is the first child of the hidden ObjetoAdquirido panel, and the prize
		// text comes after it.
		ads.ObjetoRecivido = Slot("Premio", ads.ObjetoAdquirido, tipos.DBItem);
		ads.Premio = T("Texto", ads.ObjetoAdquirido);
		ads.BotonRegalo = regalo;
		ads.IJ = ij;
		ads.Dinero = Blanco("Oro");
		ads.AC = Blanco("AmechaCoint");
		ads.PremioAudio = Sonido("Premio");
		ij.ADSManager = ads;

		FacebookAdmin face = C<FacebookAdmin>(O("Facebook", raiz));
		face.Descripcion = "Nivel superado";
		// Lobby runs after ij.Botones exists, since it adds the multiplayer button under it.
		Lobby(raiz, ij);

		// Inventario's own values.
		ij.DataBase = Datos.Objetos();
		// Datos.Objetos numbers items by list position, so icon k belongs to item ID k; with three
		// items the icons are "Icono 0" to "Icono 2".
		ij.ItemIcons = new List<Sprite>();
		foreach (Item it in ij.DataBase) ij.ItemIcons.Add(Blanco("Icono " + it.ID));
		ij.Avatars = new List<Sprite>();
		for (int i = 0; i < 8; i++) ij.Avatars.Add(Blanco("Avatar " + i));
		ij.AvatarVacio = Blanco("Sin avatar");
		ij.AvatarPrefab = avatar;
		ij.MusicaPvp = new[] { Sonido("Pvp 1"), Sonido("Pvp 2") };
		ij.UiBeepFx = Sonido("Beep");
		ij.SlotPrefab = slot.gameObject;
		ij.Tableros = new List<TableroPuntuacion>();
		// The loop looks up public fields named leaderboard_level_01, _02 and so on
		// (n.ToString("00")), reads each as a static string, and stops at the first number with no
		// such field, so a gap ends the list.
		for (int n = 1; typeof(GD).GetField("leaderboard_level_" + n.ToString("00")) is FieldInfo f; n++)
			ij.Tableros.Add(new TableroPuntuacion { ID = (string)f.GetValue(null) });

		// The level buttons: children 0 back, 1 number, 2 progress marks, 3 stars, 4 lock, 5 required-stars box.
		JsonElement lista = Datos.Leer("niveles.json");
		// One button per entry in niveles.json, named Nivel1, Nivel2 and so on, created in file
		// order under Niveles.
		for (int n = 0; n < lista.GetArrayLength(); n++)
		{
			GameObject b = O("Nivel" + (n + 1), niveles);
			BotonNivel bn = C<BotonNivel>(b);
			WinningConditions wc = C<WinningConditions>(b);
			wc.enabled = false;
			I("Fondo", b);
			T("Numero", b);
			// Avance is child 2 and Estrellas child 3, after Fondo and Numero.
			GameObject avance = O("Avance", b), estrellas = O("Estrellas", b);
			bn.OnStars = new GameObject[3];
			// Each pass adds one Marca under Avance and one Estrella under Estrellas; their Luz
			// images start disabled and their Animation clip turns them on, and only the star
			// lights go into OnStars.
			for (int i = 0; i < 3; i++)
			{
				foreach (GameObject padre in new[] { avance, estrellas })
				{
					Image luz = I("Luz", O(padre == avance ? "Marca" : "Estrella", padre));
					luz.enabled = false;
					C<Animation>(luz.gameObject).AgregarClip(padre == avance ? "Avance" : "MiniStar", a => luz.enabled = true);
					if (padre == estrellas) bn.OnStars[i] = luz.gameObject;
				}
			}
			// The lock is a multilingual Text object that also gets an Image, sitting at child 4.
			C<Image>(Multi("Candado", b, "Bloqueado", "Locked", "Verrouillé", "Gesperrt", "Bloccato").gameObject);
			GameObject caja = O("Requeridas", b, false);
			// The required-stars box holds three empty Estrella objects and then the count text at
			// child 3.
			for (int i = 0; i < 3; i++) O("Estrella", caja);
			T("Cantidad", caja);
			// These defaults come before the JSON fill, so a level entry that names Objetos
			// replaces the whole array with a new one from Datos.Valor.
			bn.Objetos = new[] { new Drop(), new Drop(), new Drop() };
			bn.Mapa = ij.Mapa;
			bn.MenuNivel = ij.MenuNivel;
			bn.ObjetosDrop = drops;
			bn.SlotPrefab = slot.gameObject;
			bn.TextoPrefab = regla;
			bn.IJ = ij;
			// The same JSON entry fills both components; each takes only the field names it
			// declares and skips component references, so one file can feed both.
			Datos.Llenar(bn, lista[n]);
			Datos.Llenar(wc, lista[n]);
		}

		// Dialogues, events, recipes, shop and mail texts: {"Component": {fields}} per file.
		foreach (string archivo in new[] { "dialogos.json", "eventos.json", "fabrica.json", "tienda.json" })
			foreach (JsonProperty p in Datos.Leer(archivo).EnumerateObject())
				Datos.Llenar(Componente(raiz, p.Name), p.Value);
	}

	/// <summary>The component of that type name on Inventario or on a child of the root.</summary>
	static Component Componente(GameObject raiz, string tipo)
	{
		// The type is looked up by name in Inventario's assembly, and only the root's direct
		// children are searched; the first child carrying that component wins.
		Type t = typeof(Inventario).Assembly.GetType(tipo);
		foreach (Transform h in raiz.transform)
			if (h.gameObject.GetComponent(t) is Component c) return c;
		return null;
	}

	/// <summary>The head-to-head lobby on "MultyPlayer": main menu, game settings and the room.</summary>
	static void Lobby(GameObject raiz, Inventario ij)
	{
		// Everything built here hangs under MultyPlayer, a direct child of the root.
		GameObject mp = O("MultyPlayer", raiz);
		MultyPlayerManager m = C<MultyPlayerManager>(mp);
		m.IJ = ij;
		// One chained assignment gives the manager and Inventario the same lobby panel.
		m.MenuPrincipal = ij.MenuMultijugador = O("Multijugador", mp, false);
		MultyMenuEvents ev = C<MultyMenuEvents>(m.MenuPrincipal);
		m.Estado = T("Estado", m.MenuPrincipal);
		// statusText takes the GameObject of a hidden text, not the Text itself.
		ev.statusText = T("AvisoEstado", m.MenuPrincipal, "", false).gameObject;
		m.CrearPartidaUI = O("CrearPartida", m.MenuPrincipal, false);
		GameObject cp = m.CrearPartidaUI;
		// Colours range 4 to 7 starting at 6, points 5000 to 20000 at 10000, candies 10 to 20 at
		// 15 and ingredients 3 to 6 at 4.
		m.ColoresSlider = Deslizador("SliderColores", cp, 4, 7, 6);
		m.CantidadColores = T("CantidadColores", cp);
		m.Cantidaddepuntos = Deslizador("SliderPuntos", cp, 5000, 20000, 10000);
		m.CantidadPuntosText = T("CantidadPuntos", cp);
		m.CompetenciaDeCaramelos = Interruptor("ToggleCaramelos", cp, false);
		m.CantidadCaremelosObj = O("CantidadCaramelos", cp);
		m.CantidadPorCaramelos = Deslizador("SliderCaramelos", m.CantidadCaremelosObj, 10, 20, 15);
		m.CantidadCaramelosText = T("Texto", m.CantidadCaremelosObj);
		m.RecolectarIngredientes = Interruptor("ToggleIngredientes", cp, false);
		m.CantidadIngredientesObj = O("CantidadIngredientes", cp);
		m.CantidadIngredientes = Deslizador("SliderIngredientes", m.CantidadIngredientesObj, 3, 6, 4);
		m.CantidadIngredientesText = T("Texto", m.CantidadIngredientesObj);
		m.Invitar = Interruptor("ToggleInvitar", cp, false);
		// Buttons that open a panel (UIManager): the lobby from the map, the create-match panel from the lobby.
		C<UIManager>(O("BotonMultijugador", ij.Botones)).Activar = new[] { m.MenuPrincipal };
		// The create button sits inside the lobby, so it only shows while the lobby does.
		C<UIManager>(O("BotonCrear", m.MenuPrincipal)).Activar = new[] { cp };

		// The room panel is shared by the manager and Inventario through one chained assignment
		// and starts hidden.
		m.RoomUI = ij.RoomUI = O("Sala", mp, false);
		m.Avatar = I("Avatar", m.RoomUI);
		m.Nombre = T("Nombre", m.RoomUI);
		m.AvatarRival = I("AvatarRival", m.RoomUI);
		m.NombreRival = T("NombreRival", m.RoomUI);
		GameObject reglas = O("Reglas", m.RoomUI);
		// Each rule text sits alone inside its own row object under Reglas, in the order colours,
		// points, creams, candies, ingredients.
		m.TiposDeCaramelos = T("Colores", O("FilaColores", reglas));
		m.Puntos = T("Puntos", O("FilaPuntos", reglas));
		m.RomperBloques = T("Cremas", O("FilaCremas", reglas));
		m.CantidadPorCaramelosRoom = T("Caramelos", O("FilaCaramelos", reglas));
		m.CantidadIngredientesRoom = T("Ingredientes", O("FilaIngredientes", reglas));
		// The countdown text is the only child of a hidden CuentaAtras.
		m.CuentaIniciar = T("Cuenta", O("CuentaAtras", m.RoomUI, false));
	}
}
