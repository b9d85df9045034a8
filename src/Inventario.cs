/*
 * Holds the player's inventory and runs the main-map interface as one component that lives across
 * scenes. Awake labels the item catalogue, sets the per-level drops, restores the language, keeps
 * a single persistent player root, and builds the slot widgets and empty slot arrays. Start
 * renumbers catalogue IDs, can append tiered copies of catalogue entries, and starts the lives
 * timer. Every frame, Update matches panels to the scene and to GoogleManager progress, and
 * through RevisarDatos either loads saved progress or begins a new game. Most inventory changes
 * end in Guardar, which writes every array to Progress as '#'-joined records of '&'-joined fields;
 * Cargar reads that format back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using DataManager.GameLogic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Inventario : MonoBehaviour
{
	/// <summary>
	/// Read only by ReplicarDB during Start.
	/// </summary>
	public bool Copiar;
	/// <summary>
	/// When set, RepararIDDatabase makes each higher-quality part take its names and descriptions
	/// from the entry Calidad positions before it.
	/// </summary>
	public bool CopiarNombres;
	/// <summary>
	/// Indexed in step with DataBase; ReplicarDB grows both lists together.
	/// </summary>
	public List<Sprite> ItemIcons;
	/// <summary>
	/// Item catalogue. After RepararIDDatabase each entry's ID equals its index, and code elsewhere
	/// indexes it directly by ID, such as DataBase[42] in Equipamentosbasicos.
	/// </summary>
	public List<Item> DataBase;
	/// <summary>
	/// Indexed by Progress.Foto in ActualizarImagen; AbrirSeleccionAvatar creates one entry for
	/// each sprite.
	/// </summary>
	public List<Sprite> Avatars;
	/// <summary>
	/// AsignarNombreTableros gives each board a zero-padded level label, numbered from 1.
	/// </summary>
	public List<TableroPuntuacion> Tableros;
	public Sprite AvatarVacio;
	public GameObject AvatarPrefab;
	public GameObject VentanaAvatars;
	public Sprite EstrellaBronce;
	public Sprite EstrellaPlateada;
	public Sprite EstrellaDorada;
	/// <summary>
	/// Herramientas, Consumibles and Materiales hold Slots entries each, and Asignados holds five;
	/// a slot counts as free when its Item's ID is -1.
	/// </summary>
	private Item[] Herramientas;
	private Item[] Consumibles;
	private Item[] Materiales;
	private Item[] Asignados;
	public GameObject Mochila;
	public GameObject MenuCambioIdioma;
	public GameObject RoomUI;
	public GameObject MenuMultijugador;
	public UnityADSManager ADSManager;
	public Fabrica FB;
	/// <summary>
	/// One entry per part kind, in the order Motor, Generador, Engranaje, NucleoEnergia,
	/// AmplificadorGravedad set by CrearListas; Equipar finds the slot by matching Pieza.
	/// </summary>
	private Item[] mEquipados;
	/// <summary>
	/// Stack counts indexed by catalogue ID, not by slot, and sized from DataBase.Count in Awake.
	/// </summary>
	private int[] mCantidad;
	private AdminCorreo AC;
	private AdminEventos AE;
	public Image Foto;
	public Text Nombre;
	public AudioClip[] MusicaPvp;
	public Fabrica fabrica;
	public GameObject SlotPrefab;
	public GameObject Opciones;
	public AudioClip UiBeepFx;
	/// <summary>
	/// Static, so it outlives scene loads; Awake keeps the first player root it sees and destroys
	/// any later one.
	/// </summary>
	private static GameObject Player;
	/// <summary>
	/// Sum of the equipped parts' stats, rebuilt by ActualizarStatus; only Nivel carries over from
	/// one rebuild to the next.
	/// </summary>
	private Item mEstatus;
	public GameObject Botones;
	public GameObject Mapa;
	public GameObject Menu;
	public GameObject ConsumiblesAsignadosUI;
	public GameObject MenuNivel;
	public GameObject Dialogos;
	public GameObject DatosObjeto;
	public GameObject ObjetoEstatus;
	public GameObject ConsumibleEstatus;
	public GameObject EstatusUI;
	public GameObject CalificarUI;
	/// <summary>
	/// When set, ActivarUI restores the map and menu on the next frame in scene 0, then clears the
	/// flag.
	/// </summary>
	[HideInInspector]
	public bool ReActivarUI;
	/// <summary>
	/// Scene build index that CambiarNivel loads, and the level whose stars ActualizarUIPuntuacion
	/// checks.
	/// </summary>
	[HideInInspector]
	public int EsenaSeleccionada;
	private Idiomas mIdioma = Idiomas.Ingles;
	/// <summary>
	/// Slots per category, used by CrearSlots, CrearListas and Cargar; Cargar expects at least this
	/// many records in each saved slot string.
	/// </summary>
	private int Slots = 30;
	/// <summary>
	/// Point from which the next life is counted; Guardar saves it as a string and Cargar parses it
	/// back.
	/// </summary>
	private DateTime UltimaVida;
	private TimeSpan TiempoTrancurridoVidas;
	/// <summary>
	/// 900 seconds per life, capped at VidasMaximas lives.
	/// </summary>
	private int SegundosPorVida = 900;
	private int VidasMaximas = 10;
	/// <summary>
	/// Found lazily by Update in gameplay scenes; BotonesFisicos pauses through it and UsarObjeto
	/// uses items through it.
	/// </summary>
	[HideInInspector]
	public WinningConditions WC;
	private Conversaciones mAvisos;
	[HideInInspector]
	public int Derrotas;
	public Animator Anim;
	/// <summary>
	/// Set by the first Awake and never reassigned in this class.
	/// </summary>
	public static Inventario Instance;
	public Idiomas Idioma => this.mIdioma;
	public Item[] Equipados => this.mEquipados;
	public int[] Cantidad => this.mCantidad;
	public Item Estatus => this.mEstatus;
	public Conversaciones Avisos => this.mAvisos;
	private void Awake()
	{
		// Awake runs even on a disabled component, so this turns Update back on.
		if (!base.enabled)
		{
			base.enabled = true;
		}
		if (Instance == null)
		{
			Instance = this;
		}
		// Labels come from the list index while the text shows ID and Nombre[0]. Index 5 gives
		// "005 ...", index 42 gives "042 ...", index 150 gives "150 ...". Each higher threshold
		// overwrites the shorter-padded label.
		for (int i = 0; i < this.DataBase.Count; i++)
		{
			this.DataBase[i].NombreInspector = string.Concat(new object[4] { "00", this.DataBase[i].ID, " ", this.DataBase[i].Nombre[0] });
			if (i >= 10)
			{
				this.DataBase[i].NombreInspector = string.Concat(new object[4] { "0", this.DataBase[i].ID, " ", this.DataBase[i].Nombre[0] });
			}
			if (i >= 100)
			{
				this.DataBase[i].NombreInspector = this.DataBase[i].ID + " " + this.DataBase[i].Nombre[0];
			}
		}
		// Needs the level-button hierarchy under Mapa, which exists at Awake.
		this.AsignarDrops();
		// The "Si" key shows that a language was chosen before. On first run the language is
		// English, it is stored, and the language menu opens.
		if (PlayerPrefs.GetString("Si") == "Si")
		{
			this.CambiarIdioma(PlayerPrefs.GetInt("Idioma"));
		}
		else
		{
			this.mIdioma = Idiomas.Ingles;
			PlayerPrefs.SetInt("Idioma", (int)this.mIdioma);
			PlayerPrefs.SetString("Si", "Si");
			this.MenuCambioIdioma.SetActive(value: true);
		}
		// Destroy takes effect at the end of the frame, so a duplicate root still finishes this
		// Awake before it is removed.
		if (Player == null)
		{
			Player = base.gameObject.transform.parent.gameObject;
			UnityEngine.Object.DontDestroyOnLoad(Player);
		}
		else if (Player != base.gameObject.transform.parent.gameObject)
		{
			UnityEngine.Object.Destroy(base.gameObject.transform.parent.gameObject);
		}
		// Each slot widget gets IJ = this and its index as ID, and those indexes address the
		// arrays CrearListas creates next.
		this.CrearSlots();
		this.mCantidad = new int[this.DataBase.Count];
		this.CrearListas();
	}
	/// <summary>
	/// Writes a numbered name list to Lista.txt in the working directory. It pads like the
	/// inspector labels but numbers by index rather than by ID.
	/// </summary>
	private void CrearArchivoTexto()
	{
		StreamWriter streamWriter = File.CreateText("Lista.txt");
		streamWriter.WriteLine("DataBase");
		for (int i = 0; i < this.DataBase.Count; i++)
		{
			if (i < 10)
			{
				streamWriter.WriteLine("00" + i + " " + this.DataBase[i].Nombre[0]);
			}
			else if (i < 100)
			{
				streamWriter.WriteLine("0" + i + " " + this.DataBase[i].Nombre[0]);
			}
			else
			{
				streamWriter.WriteLine(i + " " + this.DataBase[i].Nombre[0]);
			}
		}
		streamWriter.Close();
	}
	private void Start()
	{
		// IDs are renumbered before ReplicarDB copies entries, and ReplicarDB renumbers again so
		// each appended part takes its new position as ID.
		this.RepararIDDatabase();
		this.ReplicarDB();
		this.AsignarNombreTableros();
		this.mEstatus = new Item();
		this.mAvisos = base.GetComponent<Conversaciones>();
		this.AC = base.GetComponent<AdminCorreo>();
		this.AE = base.GetComponent<AdminEventos>();
		base.StartCoroutine(this.ActualizarVidas());
		// With no local save key and no sign-in, the load state becomes "NuevoJuego", which
		// RevisarDatos acts on in a later Update.
		if (PlayerPrefs.GetString("Local") == string.Empty && !GoogleManager.Instance.Authenticated)
		{
			GoogleManager.Instance.AsignarEstadoCarga("NuevoJuego");
		}
		else
		{
			Debug.Log("falso");
		}
	}
	/// <summary>
	/// Adds a component of the same runtime type to destination and copies every public field by
	/// reflection. Properties and non-public fields are not copied, and reference-typed fields end
	/// up shared by both components.
	/// </summary>
	public Component CopiarScrip(Component original, GameObject destination)
	{
		Type type = original.GetType();
		Component component = destination.AddComponent(type);
		foreach (FieldInfo fieldInfo in type.GetFields())
		{
			fieldInfo.SetValue(component, fieldInfo.GetValue(original));
		}
		return component;
	}
	/// <summary>
	/// Sets each entry's ID to its list index. The name-copy pass sits inside that loop, so it runs
	/// once per catalogue entry; repeated runs give the same result.
	/// </summary>
	private void RepararIDDatabase()
	{
		for (int i = 0; i < this.DataBase.Count; i++)
		{
			this.DataBase[i].ID = i;
			if (!this.CopiarNombres)
			{
				continue;
			}
			for (int j = 0; j < this.DataBase.Count; j++)
			{
				for (int k = 0; k < this.DataBase[j].Nombre.Length; k++)
				{
					// A part of quality q takes its text from the entry q places earlier. For
					// example, entry 45 with Calidad 3 copies from entry 42. Descripcion is
					// indexed by the Nombre length, so it must be at least as long as Nombre.
					if (this.DataBase[j].Tipo == tipos.Pieza && this.DataBase[j].Calidad > 0)
					{
						if (this.DataBase[j].Nombre[k] != this.DataBase[j - this.DataBase[j].Calidad].Nombre[k])
						{
							this.DataBase[j].Nombre[k] = this.DataBase[j - this.DataBase[j].Calidad].Nombre[k];
						}
						if (this.DataBase[j].Descripcion[k] != this.DataBase[j - this.DataBase[j].Calidad].Descripcion[k])
						{
							this.DataBase[j].Descripcion[k] = this.DataBase[j - this.DataBase[j].Calidad].Descripcion[k];
						}
					}
				}
			}
		}
	}
	public void CambiarIdioma(int i)
	{
		this.mIdioma = (Idiomas)i;
		PlayerPrefs.SetInt("Idioma", i);
		PlayerPrefs.SetString("Si", "Si");
		this.MenuCambioIdioma.SetActive(value: false);
	}
	/// <summary>
	/// Only when Copiar is set. It appends copies of the last 20 catalogue entries and their icons,
	/// so ItemIcons must stay parallel to DataBase and hold at least 20 entries. inicioCopias is taken
	/// before the loop, so the sources stay the original tail while the list grows.
	/// </summary>
	private void ReplicarDB()
	{
		if (this.Copiar)
		{
			int cantidadCopias = 20;
			int inicioCopias = this.DataBase.Count - cantidadCopias;
			for (int i = 0; i < cantidadCopias; i++)
			{
				this.DataBase.Add(new Item(this.DataBase[inicioCopias + i]));
				this.ItemIcons.Add(this.ItemIcons[inicioCopias + i]);
				Item item = this.DataBase[this.DataBase.Count - 1];
				if (item.Tipo == tipos.Pieza)
				{
					// Gives the new copy an ID equal to its position before its stats change.
					this.RepararIDDatabase();
					// Bonuses add up with quality. A Motor copy of quality 2 gets Espera +1,
					// Energia +10 and Movimientos +1; quality 3 also adds Tiempo +10. Qualities
					// outside 0–3 and non-part copies keep their copied stats.
					switch (item.Pieza)
					{
					case TipoPieza.Motor:
						switch (item.Calidad)
						{
						case 0:
							item.Espera++;
							break;
						case 1:
							item.Espera++;
							item.Energia += 10;
							break;
						case 2:
							item.Espera++;
							item.Energia += 10;
							item.Movimientos++;
							break;
						case 3:
							item.Espera++;
							item.Energia += 10;
							item.Movimientos++;
							item.Tiempo += 10;
							break;
						}
						break;
					case TipoPieza.Generador:
						switch (item.Calidad)
						{
						case 0:
							item.Recarga += 2;
							break;
						case 1:
							item.Recarga += 2;
							item.Consumo += 5;
							break;
						case 2:
							item.Recarga += 2;
							item.Consumo += 5;
							item.Energia += 10;
							break;
						case 3:
							item.Recarga += 2;
							item.Consumo += 5;
							item.Energia += 10;
							item.Espera++;
							break;
						}
						break;
					case TipoPieza.Engranaje:
						switch (item.Calidad)
						{
						case 0:
							item.Consumo += 30;
							break;
						case 1:
							item.Consumo += 30;
							item.Energia += 5;
							break;
						case 2:
							item.Consumo += 30;
							item.Energia += 5;
							item.Movimientos++;
							break;
						case 3:
							item.Consumo += 30;
							item.Energia += 5;
							item.Movimientos++;
							item.Gravedad += 0.002f;
							break;
						}
						break;
					case TipoPieza.NucleoEnergia:
						switch (item.Calidad)
						{
						case 0:
							item.Energia += 300;
							break;
						case 1:
							item.Energia += 300;
							item.Consumo += 5;
							break;
						case 2:
							item.Energia += 300;
							item.Consumo += 5;
							item.Recarga++;
							break;
						case 3:
							item.Energia += 300;
							item.Consumo += 5;
							item.Recarga++;
							item.Gravedad += 0.002f;
							break;
						}
						break;
					case TipoPieza.AmplificadorGravedad:
						switch (item.Calidad)
						{
						case 0:
							item.Gravedad += 0.015f;
							break;
						case 1:
							item.Gravedad += 0.015f;
							item.Tiempo += 3;
							break;
						case 2:
							item.Gravedad += 0.015f;
							item.Tiempo += 3;
							item.Movimientos++;
							break;
						case 3:
							item.Gravedad += 0.015f;
							item.Tiempo += 3;
							item.Movimientos++;
							item.Consumo += 15;
							break;
						}
						break;
					}
				}
			}
		}
	}
	public void ActivarUI()
	{
		// Update calls this every frame. The flag is cleared at the end, so the restore and the
		// coroutine restart happen once per return to scene 0.
		if (!this.ReActivarUI || SceneManager.GetActiveScene().buildIndex != 0)
		{
			return;
		}
		if (!this.Mapa.activeSelf && this.Mapa != null)
		{
			this.Mapa.SetActive(value: true);
		}
		if (!this.Menu.activeSelf)
		{
			this.Menu.SetActive(value: true);
		}
		// Back on the map: lives regenerate again.
		base.StartCoroutine(this.ActualizarVidas());
		this.ReActivarUI = false;
	}
	/// <summary>
	/// Each pass creates three widgets with the same index, one under each of the containers at
	/// child paths 1/1/1, 1/2/1 and 1/3/1, for parts, consumables and materials.
	/// </summary>
	private void CrearSlots()
	{
		for (int i = 0; i < this.Slots; i++)
		{
			GameObject contenedor = base.gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1)
				.gameObject;
			GameObject nuevoSlot = UnityEngine.Object.Instantiate(this.SlotPrefab);
			nuevoSlot.transform.SetParent(contenedor.transform);
			Slots slot = nuevoSlot.GetComponent<Slots>();
			slot.Tipo = tipos.Pieza;
			slot.IJ = this;
			slot.ID = i;
			// SetParent keeps the world transform by default, which can leave a stray scale under
			// a scaled canvas; this sets local scale back to 1.
			nuevoSlot.transform.localScale = new Vector3(1f, 1f, 1f);
			contenedor = base.gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).gameObject.transform.GetChild(1)
				.gameObject;
			nuevoSlot = UnityEngine.Object.Instantiate(this.SlotPrefab);
			nuevoSlot.transform.SetParent(contenedor.transform);
			slot = nuevoSlot.GetComponent<Slots>();
			slot.Tipo = tipos.Consumible;
			slot.IJ = this;
			slot.ID = i;
			nuevoSlot.transform.localScale = new Vector3(1f, 1f, 1f);
			contenedor = base.gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(1)
				.gameObject;
			nuevoSlot = UnityEngine.Object.Instantiate(this.SlotPrefab);
			nuevoSlot.transform.SetParent(contenedor.transform);
			slot = nuevoSlot.GetComponent<Slots>();
			slot.Tipo = tipos.Material;
			slot.IJ = this;
			slot.ID = i;
			nuevoSlot.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
	/// <summary>
	/// Shows the avatar window's parent and adds one entry per Avatars sprite, each given this
	/// inventory through ActualizarDatos.
	/// </summary>
	public void AbrirSeleccionAvatar()
	{
		this.VentanaAvatars.transform.parent.gameObject.SetActive(value: true);
		for (int i = 0; i < this.Avatars.Count; i++)
		{
			GameObject entradaAvatar = UnityEngine.Object.Instantiate(this.AvatarPrefab);
			entradaAvatar.transform.SetParent(this.VentanaAvatars.transform);
			entradaAvatar.transform.localScale = new Vector3(1f, 1f, 1f);
			entradaAvatar.GetComponent<CambiarAvatar>().ActualizarDatos(this);
		}
	}
	public void CerrarSeleccionAvatar()
	{
		// Walks backwards so every child index stays valid while children are being destroyed.
		for (int i = this.VentanaAvatars.transform.childCount - 1; i > -1; i--)
		{
			UnityEngine.Object.Destroy(this.VentanaAvatars.transform.GetChild(i).gameObject);
		}
		this.VentanaAvatars.transform.parent.gameObject.SetActive(value: false);
	}
	/// <summary>
	/// Blocks the calling thread on a synchronous HTTP request. It returns false only when the
	/// request or the read throws, which HttpWebRequest does on network failure and on error status
	/// codes.
	/// </summary>
	public static bool Conectado()
	{
		string respuesta = string.Empty;
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://google.com");
		try
		{
			using HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			if ((int)httpWebResponse.StatusCode >= 299 || (int)httpWebResponse.StatusCode < 200)
			{
				return true;
			}
			using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
			{
				// Reads at most 80 characters of the body into respuesta.
				char[] bufer = new char[80];
				streamReader.Read(bufer, 0, bufer.Length);
				foreach (char c in bufer)
				{
					respuesta += c;
				}
			}
			return true;
		}
		catch
		{
			return false;
		}
	}
	private void Update()
	{
		// Runs UI upkeep first, then picks up WC, restore and load state; ActivarUI and
		// RevisarDatos depend on flags that other calls can set in the same frame.
		this.DesactivarMapa();
		this.ActualizarImagen();
		this.BotonesFisicos();
		this.ActualizarUIPuntuacion();
		this.CalificarJuego();
		this.DesactivarDialogos();
		// Keeps EstatusUI visible exactly when DatosObjeto is hidden.
		if (this.EstatusUI != null && this.EstatusUI.activeSelf == this.DatosObjeto.activeSelf)
		{
			this.EstatusUI.SetActive(!this.DatosObjeto.activeSelf);
		}
		// Looks the panel up each frame until it is found, only outside scene 0.
		if (this.WC == null && GameObject.Find("GameManagerPanel") != null && SceneManager.GetActiveScene().buildIndex != 0)
		{
			this.WC = GameObject.Find("GameManagerPanel").GetComponent<WinningConditions>();
		}
		this.ActivarUI();
		this.RevisarDatos();
		// The name label's parent is shown only while signed in, and its text follows
		// Progress.Nombre.
		if (SceneManager.GetActiveScene().buildIndex == 0 && this.Nombre != null && this.Mapa.activeSelf && this.Mapa != null)
		{
			if (this.Nombre.transform.parent.gameObject.activeSelf != GoogleManager.Instance.Authenticated)
			{
				this.Nombre.transform.parent.gameObject.SetActive(GoogleManager.Instance.Authenticated);
			}
			if (this.Nombre.transform.parent.gameObject.activeSelf && this.Nombre.text != GoogleManager.Instance.Progress.Nombre)
			{
				this.Nombre.text = GoogleManager.Instance.Progress.Nombre;
			}
		}
	}
	/// <summary>
	/// Child 6 of MenuNivel shows only for a level with at least one star, and only while
	/// DatosObjeto is hidden.
	/// </summary>
	private void ActualizarUIPuntuacion()
	{
		if (this.MenuNivel.activeSelf)
		{
			if (GoogleManager.Instance.Progress.GetLevelProgress(this.EsenaSeleccionada).Stars > 0)
			{
				if (this.MenuNivel.transform.GetChild(6).gameObject.activeSelf == this.DatosObjeto.activeSelf)
				{
					this.MenuNivel.transform.GetChild(6).gameObject.SetActive(!this.DatosObjeto.activeSelf);
				}
			}
			else
			{
				this.MenuNivel.transform.GetChild(6).gameObject.SetActive(value: false);
			}
		}
	}
	/// <summary>
	/// Escape is ignored while an ad is showing.
	/// </summary>
	private void BotonesFisicos()
	{
		if (!Input.GetKeyDown(KeyCode.Escape) || this.ADSManager.MostrandoAnuncio)
		{
			return;
		}
		// In scene 0, only the first open panel in this order is closed. An open room or
		// multiplayer menu absorbs the key, and with nothing open notice 9 starts.
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			if (this.MenuNivel.activeSelf)
			{
				this.MenuNivel.SetActive(value: false);
				if (!this.Menu.activeSelf)
				{
					this.Menu.SetActive(value: true);
				}
			}
			else if (this.AC.CorreoUI.activeSelf)
			{
				this.AC.Cerrar();
			}
			else if (base.GetComponent<Tienda>().TiendaUI.activeSelf)
			{
				base.GetComponent<Tienda>().CerrarTienda();
			}
			else if (this.Dialogos.activeSelf)
			{
				if (this.mAvisos.Aviso)
				{
					this.mAvisos.SeguirAvisos();
				}
				else
				{
					this.mAvisos.SeguirConversacion();
				}
			}
			else if (this.AC.CorreoUI.activeSelf)
			{
				this.AC.Cerrar();
			}
			else if (this.Mochila.activeSelf)
			{
				this.Cerrar();
			}
			else if (this.VentanaAvatars.transform.parent.gameObject.activeSelf)
			{
				Instance.CerrarSeleccionAvatar();
			}
			else if (this.MenuCambioIdioma.activeSelf && (int)Instance.Idioma > -1)
			{
				this.MenuCambioIdioma.SetActive(value: false);
			}
			else if (this.RoomUI.activeSelf || this.MenuMultijugador.activeSelf)
			{
			}
			else if (this.FB.SeleccionObjetos.activeSelf)
			{
				this.FB.CerrarPanelSelecion();
			}
			else if (this.Opciones.activeSelf)
			{
				this.Opciones.SetActive(value: false);
			}
			else if (this.FB.transform.childCount > 1 && this.FB.transform.GetChild(0).gameObject.activeSelf)
			{
				this.FB.Cerrar();
			}
			else if (this.ADSManager.ObjetoAdquirido.activeSelf)
			{
				this.ADSManager.cerrar();
			}
			else
			{
				Debug.Log("Terminar juego");
				this.mAvisos.IniciarAvisos(9);
			}
		}
		else if (this.Dialogos.activeSelf)
		{
			if (this.mAvisos.Aviso)
			{
				this.mAvisos.SeguirAvisos();
			}
			else
			{
				this.mAvisos.SeguirConversacion();
			}
		}
		else if (GameObject.Find("BotonIniciar") != null)
		{
			GameObject.Find("Juego").GetComponent<IniciarJuego>().IniciarPartida();
		}
		else if (this.WC != null)
		{
			this.WC.Pausar();
		}
	}
	/// <summary>
	/// Hides dialogues while Progress.Cargo is set, before RevisarDatos loads the saved data.
	/// </summary>
	private void DesactivarDialogos()
	{
		if (GoogleManager.Instance.Progress.Cargo && this.Dialogos.activeSelf)
		{
			this.Dialogos.SetActive(value: false);
		}
	}
	private void CalificarJuego()
	{
		// Shows the rating prompt once the "CalificarJuego" counter reaches 10. Setting
		// "Calificado" to 100 keeps the check false afterwards, so it shows at most once.
		if (SceneManager.GetActiveScene().buildIndex == 0 && PlayerPrefs.GetInt("CalificarJuego") >= 10 && PlayerPrefs.GetInt("Calificado") < 10 && !this.Dialogos.activeSelf)
		{
			this.CalificarUI.SetActive(value: true);
			PlayerPrefs.SetInt("Calificado", 100);
		}
	}
	/// <summary>
	/// Waits frame by frame until no dialogue is open, the map scene is active, the language menu
	/// is closed and a language is stored. It then starts notice 2 and stops.
	/// </summary>
	private IEnumerator SeleccionarDatos()
	{
		bool usado = false;
		while (!usado)
		{
			if (!this.Dialogos.activeSelf && SceneManager.GetActiveScene().buildIndex == 0 && !this.MenuCambioIdioma.activeSelf && PlayerPrefs.GetString("Si") == "Si")
			{
				usado = true;
				this.mAvisos.IniciarAvisos(2);
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Outside scene 0, hides the map buttons, map, menu and level menu.
	/// </summary>
	private void DesactivarMapa()
	{
		if (SceneManager.GetActiveScene().buildIndex != 0)
		{
			if (this.Botones.activeSelf)
			{
				this.Botones.SetActive(value: false);
			}
			if (this.Mapa.activeSelf && this.Mapa != null)
			{
				this.Mapa.SetActive(value: false);
			}
			if (this.Menu.activeSelf)
			{
				this.Menu.SetActive(value: false);
			}
			if (this.MenuNivel.activeSelf)
			{
				this.MenuNivel.SetActive(value: false);
			}
		}
	}
	private void AsignarNombreTableros()
	{
		for (int i = 0; i < this.Tableros.Count; i++)
		{
			// Numbers start at 1. Index 8 gives "Nivel 009", index 9 gives "Nivel 010", and index
			// 99 gives "Nivel 100".
			if (i < 9)
			{
				this.Tableros[i].Nivel = "Nivel 00" + (i + 1);
			}
			else if (i < 99)
			{
				this.Tableros[i].Nivel = "Nivel 0" + (i + 1);
			}
			else
			{
				this.Tableros[i].Nivel = "Nivel " + (i + 1);
			}
			if (this.Tableros[i].ID == string.Empty || this.Tableros[i].ID == null)
			{
				Debug.Log("tablero " + (i + 1) + " Vacio");
			}
		}
	}
	public void Abrir()
	{
		// Stats are refreshed as the backpack opens so the panel shows current totals; the main
		// and level menus are hidden while it is open.
		Anim.SetBool("Abierto", true);
		ActualizarStatus();
		if (DatosObjeto != null && DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		if (MenuNivel.activeSelf)
		{
			MenuNivel.SetActive(false);
		}
		if (Menu.activeSelf)
		{
			Menu.SetActive(false);
		}
	}
	public void Cerrar()
	{
		if (DatosObjeto != null && DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		if (!Menu.activeSelf)
		{
			Menu.SetActive(true);
		}
		Anim.SetBool("Abierto", false);
	}
	private void ActualizarImagen()
	{
		if (Foto.gameObject.activeSelf)
		{
			// A Foto value of -1 or below shows the empty avatar; other values index Avatars.
			if (GoogleManager.Instance.Progress.Foto > -1)
			{
				Foto.sprite = Avatars[GoogleManager.Instance.Progress.Foto];
			}
			else
			{
				Foto.sprite = AvatarVacio;
			}
		}
	}
	/// <summary>
	/// Called every frame. If Progress.Cargo is set, saved data is loaded once and the flag
	/// cleared. Otherwise, and only while no dialogue is showing, "Servidor" starts
	/// SeleccionarDatos and clears the state, and "NuevoJuego" hands over to NuevoJuego, which
	/// clears the state itself.
	/// </summary>
	private void RevisarDatos()
	{
		if (!GoogleManager.Instance.Progress.Cargo)
		{
			if (Dialogos.activeSelf)
			{
				return;
			}
			switch (GoogleManager.Instance.EstadoCarga)
			{
			case "Servidor":
				StartCoroutine(SeleccionarDatos());
				GoogleManager.Instance.AsignarEstadoCarga(String.Empty);
				break;
			case "NuevoJuego":
				NuevoJuego();
				break;
			}
		}
		else
		{
			Cargar();
			GoogleManager.Instance.Progress.Cargo = false;
		}
	}
	/// <summary>
	/// Ticks once a second while lives are limited and scene 0 is active, and ends as soon as
	/// either stops holding; ActivarUI starts it again.
	/// </summary>
	private IEnumerator ActualizarVidas()
	{
		while (!GoogleManager.Instance.Progress.VidasIlimitadas && SceneManager.GetActiveScene().buildIndex == 0)
		{
			yield return new WaitForSeconds(1f);
			int vidas = GoogleManager.Instance.Progress.Vidas;
			AumentarVidas();
			// Saves only when the count changed, so a steady count causes no save each second.
			if (vidas != GoogleManager.Instance.Progress.Vidas) Guardar();
		}
	}
	public void AbrirTableros()
	{
		Social.ShowLeaderboardUI();
	}
	/// <summary>
	/// Waits until the language menu is closed and the scene has run more than a second. It then
	/// starts notice 0 and writes the empty inventory to Progress; unlike Guardar, it does not call
	/// AutoGuardado.
	/// </summary>
	private void NuevoJuego()
	{
		if (MenuCambioIdioma.activeSelf)
		{
			return;
		}
		if (Time.timeSinceLevelLoad > 1f && GoogleManager.Instance.EstadoCarga == "NuevoJuego" && !GoogleManager.Instance.Progress.Cargo)
		{
			GoogleManager.Instance.AsignarEstadoCarga(String.Empty);
			mAvisos.IniciarAvisos(0);
			GoogleManager.Instance.Progress.ActualizarStrings(IntArrayToString(mCantidad), ItemArrayToString(Herramientas), ItemArrayToString(Consumibles), ItemArrayToString(Materiales), ItemArrayToString(Asignados), ItemArrayToString(mEquipados), CorreoString(), PremiosEventoString(), UltimaVida.ToString());
		}
		else if (GoogleManager.Instance.Progress.Cargo)
		{
			GoogleManager.Instance.AsignarEstadoCarga(String.Empty);
		}
	}
	/// <summary>
	/// Runs only on the map scene. A pending Pve flag first spends one life. Lives then regenerate
	/// at one per SegundosPorVida (900 s) up to VidasMaximas (10). Example: 7 lives with the last
	/// regen 2000 s ago gives vidasGanadas = 2, so 9 lives, and UltimaVida moves forward 1800 s so the other
	/// 200 s count toward the next life.
	/// </summary>
	public void AumentarVidas()
	{
		if (SceneManager.GetActiveScene().buildIndex != 0)
		{
			return;
		}
		// Clearing the Pve flag here means one life is spent per flag, however many ticks pass.
		if (GoogleManager.Instance.Progress.Vidas > 0 && GoogleManager.Instance.Progress.Pve)
		{
			GoogleManager.Instance.Progress.CambiarVidas(-1);
			GoogleManager.Instance.Progress.ActivarPve(189007, false);
		}
		if (GoogleManager.Instance.Progress.Vidas < VidasMaximas && !GoogleManager.Instance.Progress.VidasIlimitadas)
		{
			TiempoTrancurridoVidas = DateTime.Now.Subtract(UltimaVida);
			int vidasGanadas = (int)(TiempoTrancurridoVidas.TotalSeconds / SegundosPorVida);
			// Example of the capped branch: with 8 lives and 3000 s elapsed, vidasGanadas is 3.
			// Since 11 is more than 10, only 2 lives are added and the timer restarts now.
			if (vidasGanadas + GoogleManager.Instance.Progress.Vidas <= VidasMaximas)
			{
				GoogleManager.Instance.Progress.CambiarVidas(vidasGanadas);
				if (GoogleManager.Instance.Progress.Vidas == VidasMaximas)
				{
					UltimaVida = DateTime.Now;
				}
				else
				{
					UltimaVida = UltimaVida.AddSeconds(vidasGanadas * SegundosPorVida);
				}
			}
			else
			{
				GoogleManager.Instance.Progress.CambiarVidas(VidasMaximas - GoogleManager.Instance.Progress.Vidas);
				UltimaVida = DateTime.Now;
			}
		}
		else
		{
			// At full or unlimited lives the timer stays at now, so regeneration counts only from
			// when a life is spent.
			UltimaVida = DateTime.Now;
		}
	}
	private void CrearListas()
	{
		Herramientas = new Item[Slots];
		Consumibles = new Item[Slots];
		Materiales = new Item[Slots];
		Asignados = new Item[5];
		mEquipados = new Item[5];
		for (int i = 0; i < Herramientas.Length; i++)
		{
			Herramientas[i] = new Item();
		}
		for (int j = 0; j < Consumibles.Length; j++)
		{
			Consumibles[j] = new Item();
		}
		for (int k = 0; k < Materiales.Length; k++)
		{
			Materiales[k] = new Item();
		}
		for (int l = 0; l < Asignados.Length; l++)
		{
			Asignados[l] = new Item();
		}
		// Empty equipped slots still carry their part kind, so Equipar can match them by Pieza
		// while their ID stays below 0.
		mEquipados[0] = new Item(TipoPieza.Motor);
		mEquipados[1] = new Item(TipoPieza.Generador);
		mEquipados[2] = new Item(TipoPieza.Engranaje);
		mEquipados[3] = new Item(TipoPieza.NucleoEnergia);
		mEquipados[4] = new Item(TipoPieza.AmplificadorGravedad);
	}
	public void ActualizarStatus()
	{
		// Rebuilds the totals from nothing, keeping only Nivel, so removed parts stop counting.
		int nivel = mEstatus.Nivel;
		mEstatus = new Item();
		for (int i = 0; i < mEquipados.Length; i++)
		{
			mEstatus.Movimientos += mEquipados[i].Movimientos;
			mEstatus.Tiempo += mEquipados[i].Tiempo;
			// Gravity adds up in whole thousandths and is divided back afterwards, so 0.015 and
			// 0.002 give 15 + 2 = 17, or 0.017. The int cast truncates each part's share.
			mEstatus.Gravedad += (int)(mEquipados[i].Gravedad * 1000f);
			mEstatus.Consumo += mEquipados[i].Consumo;
			mEstatus.Energia += mEquipados[i].Energia;
			mEstatus.Recarga += mEquipados[i].Recarga;
			mEstatus.Espera += mEquipados[i].Espera;
		}
		mEstatus.Gravedad /= 1000f;
		mEstatus.Nivel = nivel;
		EstatusUI.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>()
			.text = mEstatus.Energia.ToString();
		// The display shows recharge as 1 + Recarga, wait and consumption as negatives, and
		// gravity in thousandths.
		EstatusUI.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>()
			.text = (1 + mEstatus.Recarga).ToString();
		EstatusUI.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>()
			.text = "-" + mEstatus.Espera + "s";
		EstatusUI.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>()
			.text = (mEstatus.Gravedad * 1000f).ToString();
		EstatusUI.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>()
			.text = "+" + mEstatus.Tiempo;
		EstatusUI.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>()
			.text = "-" + mEstatus.Consumo;
		EstatusUI.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>()
			.text = "+" + mEstatus.Movimientos;
	}
	/// <summary>
	/// Does nothing while sign-in is in progress. A signed-in player is signed out and the local
	/// data wiped, which also destroys this object; otherwise sign-in starts.
	/// </summary>
	public void ConectarGoogle()
	{
		if (!GoogleManager.Instance.Authenticating)
		{
			Beep();
			if (GoogleManager.Instance.Authenticated)
			{
				GoogleManager.Instance.SignOut();
				Beep();
				BorrarDatos();
			}
			else
			{
				GoogleManager.Instance.Authenticate();
			}
		}
	}
	private void Beep()
	{
		AudioSource.PlayClipAtPoint(UiBeepFx, Vector3.zero);
	}
	public void AgregarObjeto(int id, int c, int contraseña)
	{
		int cantidad = c;
		// Returns without change unless the third argument equals the constant every call in this
		// class passes.
		if (contraseña != 189007)
		{
			return;
		}
		// Parts never stack and always take a free part slot, with a count of 0. If no slot is
		// free, the last iteration sends the part as mail instead, since the loop breaks on the
		// first free slot.
		if (DataBase[id].Tipo == tipos.Pieza)
		{
			cantidad = 0;
			for (int i = 0; i < Herramientas.Length; i++)
			{
				if (Herramientas[i].ID == -1)
				{
					Herramientas[i] = new Item(DataBase[id]);
					Guardar();
					break;
				}
				if (i == Herramientas.Length - 1)
				{
					AC.AgregarCorreo(new Correo().NuevoCorreo(1f, TipoRegalo.Objeto, id, cantidad), 189007);
					Debug.Log("lleno");
				}
			}
		}
		else if (DataBase[id].Tipo == tipos.Consumible)
		{
			// A stackable item whose ID already sits in a slot only adds to its count; holding 2
			// and adding 3 gives 5. A new stackable item takes a free slot and its count is set.
			// Non-stackable items take a slot and leave Cantidad unchanged.
			if (DataBase[id].Acomular && RevisarSiExiste(id))
			{
				Cantidad[id] += cantidad;
				Guardar();
				return;
			}
			if (DataBase[id].Acomular)
			{
				for (int j = 0; j < Consumibles.Length; j++)
				{
					if (Consumibles[j].ID == -1)
					{
						Cantidad[id] = cantidad;
						Consumibles[j] = new Item(DataBase[id]);
						Guardar();
						break;
					}
					if (j == Consumibles.Length - 1)
					{
						AC.AgregarCorreo(new Correo().NuevoCorreo(1f, TipoRegalo.Objeto, id, cantidad), 189007);
						Debug.Log("lleno");
					}
				}
				return;
			}
			for (int k = 0; k < Consumibles.Length; k++)
			{
				if (Consumibles[k].ID == -1)
				{
					Consumibles[k] = new Item(DataBase[id]);
					Guardar();
					break;
				}
				if (k == Consumibles.Length - 1)
				{
					AC.AgregarCorreo(new Correo().NuevoCorreo(1f, TipoRegalo.Objeto, id, cantidad), 189007);
					Debug.Log("lleno");
				}
			}
		}
		else if (DataBase[id].Tipo == tipos.Material)
		{
			if (DataBase[id].Acomular && RevisarSiExiste(id))
			{
				Cantidad[id] += cantidad;
				Guardar();
				return;
			}
			if (DataBase[id].Acomular)
			{
				for (int l = 0; l < Materiales.Length; l++)
				{
					if (Materiales[l].ID == -1)
					{
						Cantidad[id] = cantidad;
						Materiales[l] = new Item(DataBase[id]);
						Guardar();
						break;
					}
					if (l == Materiales.Length - 1)
					{
						AC.AgregarCorreo(new Correo().NuevoCorreo(1f, TipoRegalo.Objeto, id, cantidad), 189007);
						Debug.Log("lleno");
					}
				}
				return;
			}
			for (int m = 0; m < Materiales.Length; m++)
			{
				if (Materiales[m].ID == -1)
				{
					Materiales[m] = new Item(DataBase[id]);
					Guardar();
					break;
				}
				if (m == Materiales.Length - 1)
				{
					AC.AgregarCorreo(new Correo().NuevoCorreo(1f, TipoRegalo.Objeto, id, cantidad), 189007);
					Debug.Log("lleno");
				}
			}
		}
	}
	/// <summary>
	/// Argument order must match the fields Cargar reads back. AutoGuardado then persists the
	/// updated Progress.
	/// </summary>
	public void Guardar()
	{
		GoogleManager.Instance.Progress.ActualizarStrings(IntArrayToString(mCantidad), ItemArrayToString(Herramientas), ItemArrayToString(Consumibles), ItemArrayToString(Materiales), ItemArrayToString(Asignados), ItemArrayToString(mEquipados), CorreoString(), PremiosEventoString(), UltimaVida.ToString());
		GoogleManager.Instance.AutoGuardado();
	}
	/// <summary>
	/// Until level 2 has a star, any empty equipped kind gets a starter part at catalogue index 42,
	/// 46, 50, 54 or 58. AsignarDrops leaves those same IDs out of part drops.
	/// </summary>
	public void Equipamentosbasicos()
	{
		if (GoogleManager.Instance.Progress.GetLevelProgress(2).Stars <= 0)
		{
			if (mEquipados[0].ID < 0)
			{
				mEquipados[0] = new Item(DataBase[42]);
			}
			if (mEquipados[1].ID < 0)
			{
				mEquipados[1] = new Item(DataBase[46]);
			}
			if (mEquipados[2].ID < 0)
			{
				mEquipados[2] = new Item(DataBase[50]);
			}
			if (mEquipados[3].ID < 0)
			{
				mEquipados[3] = new Item(DataBase[54]);
			}
			if (mEquipados[4].ID < 0)
			{
				mEquipados[4] = new Item(DataBase[58]);
			}
			ActualizarStatus();
		}
	}
	/// <summary>
	/// Joins each mail's DatosString with '#', and returns an empty string when there is no mail or
	/// no AdminCorreo. The parser splits on '#', so DatosString must not contain that character.
	/// </summary>
	private string CorreoString()
	{
		string resultado = string.Empty;
		if (AC != null && AC.Correos.Count > 0)
		{
			resultado += AC.Correos[0].DatosString();
			if (AC.Correos.Count > 1)
			{
				for (int i = 1; i < AC.Correos.Count; i++)
				{
					resultado = resultado + "#" + AC.Correos[i].DatosString();
				}
			}
		}
		return resultado;
	}
	/// <summary>
	/// Each part becomes a new Correo added through AgregarCorreo. Cargar skips this for an empty
	/// string.
	/// </summary>
	private void RecuperarCorreos(string d)
	{
		string[] partes = d.Split('#');
		for (int i = 0; i < partes.Length; i++)
		{
			Correo correo = new Correo();
			correo.StringDatos(partes[i]);
			AC.AgregarCorreo(correo, 189007);
		}
	}
	private string PremiosEventoString()
	{
		string resultado = string.Empty;
		if (AE != null && AE.Premios.Length > 0)
		{
			resultado += AE.Premios[0].DatosString();
			if (AE.Premios.Length > 1)
			{
				for (int i = 1; i < AE.Premios.Length; i++)
				{
					resultado = resultado + "#" + AE.Premios[i].DatosString();
				}
			}
		}
		return resultado;
	}
	/// <summary>
	/// Writes into the existing Premios entries by position, so the saved record count must not
	/// exceed Premios.Length.
	/// </summary>
	private void RecuperarPremiosEventos(string d)
	{
		string[] partes = d.Split('#');
		for (int i = 0; i < partes.Length; i++)
		{
			AE.Premios[i].StringDatos(partes[i]);
		}
	}
	public void Cargar()
	{
		// ArraySplit runs again on each iteration. The saved count list must not be longer than
		// Cantidad, or the write goes out of range.
		for (int i = 0; i < ArraySplit(GoogleManager.Instance.Progress.Cantidad).Length; i++)
		{
			Cantidad[i] = Convert.ToInt32(ArraySplit(GoogleManager.Instance.Progress.Cantidad)[i]);
		}
		for (int j = 0; j < Slots; j++)
		{
			// Each saved slot string needs at least Slots records, and the assigned and equipped
			// strings need at least five.
			Herramientas[j] = new Item(ItemFromString(ArraySplit(GoogleManager.Instance.Progress.Herramientas)[j]));
			Consumibles[j] = new Item(ItemFromString(ArraySplit(GoogleManager.Instance.Progress.Consumibles)[j]));
			Materiales[j] = new Item(ItemFromString(ArraySplit(GoogleManager.Instance.Progress.Materiales)[j]));
		}
		for (int k = 0; k < 5; k++)
		{
			Asignados[k] = new Item(ItemFromString(ArraySplit(GoogleManager.Instance.Progress.Asignados)[k]));
			mEquipados[k] = new Item(ItemFromString(ArraySplit(GoogleManager.Instance.Progress.Equipados)[k]));
		}
		if (GoogleManager.Instance.Progress.Correos != null && GoogleManager.Instance.Progress.Correos != string.Empty)
		{
			RecuperarCorreos(GoogleManager.Instance.Progress.Correos);
		}
		if (GoogleManager.Instance.Progress.Premios != null && GoogleManager.Instance.Progress.Premios != string.Empty)
		{
			RecuperarPremiosEventos(GoogleManager.Instance.Progress.Premios);
		}
		// Parses the text Guardar wrote with ToString, under the current culture.
		UltimaVida = DateTime.Parse(GoogleManager.Instance.Progress.UltimaVida);
		// Stats are rebuilt from the loaded equipment, then the data is saved back in the current
		// format.
		ActualizarStatus();
		Guardar();
	}
	public void MenuOpciones()
	{
		Opciones.SetActive(!Opciones.activeSelf);
	}
	public void BorrarDatos()
	{
		// Removes the local save file and the GoogleManager data, then the persistent root. Once
		// the root is destroyed, Player compares equal to null, so the next Awake takes the new
		// scene's root.
		if (File.Exists(Application.persistentDataPath + "/Data.dt"))
		{
			File.Delete(Application.persistentDataPath + "/Data.dt");
		}
		GoogleManager.Instance.Eliminar();
		// The new scene's inventory starts the new game; this one stops before it could.
		base.enabled = false;
		UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		UnityEngine.Object.Destroy(Player);
	}
	public void ReiniciarJuego()
	{
		// With the old root destroyed, the reloaded scene's root becomes the persistent one in its
		// Awake.
		UnityEngine.Object.Destroy(Player.gameObject);
		// The new scene's inventory reads the progress back; this one stops before it could.
		base.enabled = false;
		GoogleManager.Instance.Progress.Cargo = true;
		SceneManager.LoadScene(0);
	}
	/// <summary>
	/// Items can't be used on the map. WC.PrepararObjeto decides whether the item applies.
	/// Tutorials use the item without using it up. Stackable items lose one count by ID, and others
	/// clear the given consumable slot.
	/// </summary>
	public bool UsarObjeto(Item item, int slot, bool Acomulable)
	{
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			return false;
		}
		if (item.ID > -1 && WC.PrepararObjeto(item.ID))
		{
			if (WC.Juego != TipoJuego.Tutorial)
			{
				if (item.Acomular)
				{
					Cantidad[item.ID]--;
				}
				else
				{
					BorrarObjeto(slot, tipos.Consumible, TipoPieza.Motor);
				}
				Guardar();
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Searches the array matching the catalogue entry's type; any other type is looked for in
	/// Asignados.
	/// </summary>
	public bool RevisarSiExiste(int ID)
	{
		if (DataBase[ID].Tipo == tipos.Pieza)
		{
			for (int i = 0; i < Herramientas.Length; i++)
			{
				if (Herramientas[i].ID == ID)
				{
					return true;
				}
			}
			return false;
		}
		if (DataBase[ID].Tipo == tipos.Consumible)
		{
			for (int j = 0; j < Consumibles.Length; j++)
			{
				if (Consumibles[j].ID == ID)
				{
					return true;
				}
			}
			return false;
		}
		if (DataBase[ID].Tipo == tipos.Material)
		{
			for (int k = 0; k < Materiales.Length; k++)
			{
				if (Materiales[k].ID == ID)
				{
					return true;
				}
			}
			return false;
		}
		for (int l = 0; l < Asignados.Length; l++)
		{
			if (Asignados[l].ID == ID)
			{
				return true;
			}
		}
		return false;
	}
	public void AsignarConsumible(int Slot, Item item)
	{
		// Clears any other assigned slot holding the same ID so each item is assigned once. An
		// item in slot 1 assigned to slot 3 ends up only in slot 3.
		for (int i = 0; i < Asignados.Length; i++)
		{
			if (Asignados[i].ID == item.ID)
			{
				Asignados[i] = new Item();
			}
		}
		Asignados[Slot] = new Item(item);
		Guardar();
	}
	/// <summary>
	/// Returns copies, so changes by the caller don't reach the inventory. Any other tipos value
	/// reads from the catalogue.
	/// </summary>
	public Item DatosObjetos(int ID, tipos t)
	{
		if (t == tipos.Pieza)
		{
			return new Item(Herramientas[ID]);
		}
		if (t == tipos.Consumible)
		{
			return new Item(Consumibles[ID]);
		}
		if (t == tipos.Material)
		{
			return new Item(Materiales[ID]);
		}
		if (t == tipos.Asignados)
		{
			return new Item(Asignados[ID]);
		}
		if (t == tipos.Equipados)
		{
			return new Item(mEquipados[ID]);
		}
		return new Item(DataBase[ID]);
	}
	public void IntercambiarAsignados(int slot1, int slot2, Item A, Item B)
	{
		Asignados[slot1] = new Item(B);
		Asignados[slot2] = new Item(A);
		Guardar();
	}
	/// <summary>
	/// Returns the first free part slot, or -1 when all are taken.
	/// </summary>
	public int ComprobarEspacio()
	{
		for (int i = 0; i < Herramientas.Length; i++)
		{
			if (Herramientas[i].ID == -1)
			{
				return i;
			}
		}
		return -1;
	}
	public bool EspacioVacio(tipos tipo)
	{
		switch (tipo)
		{
		case tipos.Pieza:
		{
			for (int k = 0; k < Herramientas.Length; k++)
			{
				if (Herramientas[k].ID == -1)
				{
					return true;
				}
			}
			return false;
		}
		case tipos.Consumible:
		{
			for (int j = 0; j < Consumibles.Length; j++)
			{
				if (Consumibles[j].ID == -1)
				{
					return true;
				}
			}
			return false;
		}
		case tipos.Material:
		{
			for (int i = 0; i < Materiales.Length; i++)
			{
				if (Materiales[i].ID == -1)
				{
					return true;
				}
			}
			return false;
		}
		default:
			return false;
		}
	}

	/// <summary>
	/// Writes the part slot without saving or refreshing stats.
	/// </summary>
	public void RecuperarEquipo(int Slot, Item item)
	{
		Herramientas[Slot] = new Item(item);
	}
	/// <summary>
	/// An equipped slot goes back to an empty Item of kind H so Equipar can still match it. Stats
	/// are not refreshed here, unlike DescartarObjeto.
	/// </summary>
	public void BorrarObjeto(int id, tipos t, TipoPieza H)
	{
		if (t == tipos.Pieza)
		{
			Herramientas[id] = new Item();
			Guardar();
		}
		else if (t == tipos.Consumible)
		{
			Consumibles[id] = new Item();
			Guardar();
		}
		else if (t == tipos.Material)
		{
			Materiales[id] = new Item();
			Guardar();
		}
		else if (t == tipos.Asignados)
		{
			Asignados[id] = new Item();
			Guardar();
		}
		else
		{
			mEquipados[id] = new Item(H);
			Guardar();
		}
	}
	/// <summary>
	/// Parts and equipped kinds clear a slot; consumables and materials zero the item's count.
	/// Stats are recomputed before saving.
	/// </summary>
	public void DescartarObjeto(int id, tipos t, TipoPieza H)
	{
		if (t == tipos.Pieza)
		{
			Herramientas[id] = new Item();
		}
		else if (t == tipos.Equipados)
		{
			mEquipados[id] = new Item(H);
		}
		else
		{
			// For these kinds id is read as a catalogue ID into Cantidad; the slot entry stays.
			Cantidad[id] = 0;
		}
		ActualizarStatus();
		Guardar();
	}
	/// <summary>
	/// Swaps copies within one category. Other tipos values change nothing but still save.
	/// </summary>
	public void IntercambiarObjeto(Item a, int SlotA, Item b, int SlotB, tipos t)
	{
		if (t == tipos.Pieza)
		{
			Herramientas[SlotA] = new Item(b);
			Herramientas[SlotB] = new Item(a);
		}
		else if (t == tipos.Consumible)
		{
			Consumibles[SlotA] = new Item(b);
			Consumibles[SlotB] = new Item(a);
		}
		else if (t == tipos.Material)
		{
			Materiales[SlotA] = new Item(b);
			Materiales[SlotB] = new Item(a);
		}
		Guardar();
	}
	public void Equipar(Item item)
	{
		for (int i = 0; i < mEquipados.Length; i++)
		{
			if (item.Pieza != mEquipados[i].Pieza)
			{
				continue;
			}
			// An occupied slot's part moves to the first free part slot. Setting j to Length ends
			// the search after one placement.
			if (mEquipados[i].ID > -1)
			{
				for (int j = 0; j < Herramientas.Length; j++)
				{
					if (Herramientas[j].ID < 0)
					{
						Herramientas[j] = new Item(mEquipados[i]);
						j = Herramientas.Length;
					}
				}
			}
			mEquipados[i] = new Item(item);
			ActualizarStatus();
			Guardar();
			break;
		}
	}
	/// <summary>
	/// Fifteen '&amp;' fields in the order ItemFromString reads them. Enums are written by name,
	/// and floats and bools by ToString. Names and descriptions are not stored; they come back from
	/// DataBase by ID. An empty slot's record starts with "-1&amp;".
	/// </summary>
	public string ItemToString(Item item)
	{
		return item.ID + "&" + item.Tipo + "&" + item.Pieza + "&" + item.Nivel + "&" + item.Calidad + "&" + item.Valor + "&" + item.Acomular + "&" + item.Consumo + "&" + item.Movimientos + "&" + item.Tiempo + "&" + item.Gravedad + "&" + item.Energia + "&" + item.Recarga + "&" + item.Uso + "&" + item.Espera;
	}
	/// <summary>
	/// Joins records with '#' and expects at least one element. For example, {3, 0, 5} passed to
	/// IntArrayToString gives "3#0#5".
	/// </summary>
	public string ItemArrayToString(Item[] item)
	{
		string resultado = string.Empty;
		resultado += ItemToString(item[0]);
		for (int i = 1; i < item.Length; i++)
		{
			resultado = resultado + "#" + ItemToString(item[i]);
		}
		return resultado;
	}
	public string IntArrayToString(int[] valores)
	{
		string resultado = string.Empty;
		resultado += valores[0];
		for (int i = 1; i < valores.Length; i++)
		{
			resultado = resultado + "#" + valores[i];
		}
		return resultado;
	}
	/// <summary>
	/// Parses '#'-joined integers; a part that isn't numeric makes Convert throw.
	/// </summary>
	public int[] ItemArraySplit(string d)
	{
		string[] partes = d.Split('#');
		int[] valores = new int[partes.Length];
		for (int i = 0; i < partes.Length; i++)
		{
			valores[i] = Convert.ToInt32(partes[i]);
		}
		return valores;
	}
	public string[] ArraySplit(string d)
	{
		return d.Split('#');
	}
	public void CambiarNivel()
	{
		if (DatosObjeto != null && DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		// DesactivarMapa hides the map UI once the new scene is active.
		SceneManager.LoadScene(EsenaSeleccionada);
	}
	public Item ItemFromString(string d)
	{
		Item item = new Item();
		string[] campos = d.Split('&');
		item.ID = Convert.ToInt32(campos[0]);
		// A negative ID leaves Nombre and Descripcion as a new Item has them. Any other ID must
		// index DataBase.
		if (item.ID > -1)
		{
			item.Nombre = new string[DataBase[item.ID].Nombre.Length];
			for (int i = 0; i < item.Nombre.Length; i++)
			{
				item.Nombre[i] = DataBase[item.ID].Nombre[i];
			}
			item.Descripcion = new string[DataBase[item.ID].Descripcion.Length];
			for (int j = 0; j < item.Descripcion.Length; j++)
			{
				item.Descripcion[j] = DataBase[item.ID].Descripcion[j];
			}
		}
		item.Tipo = (tipos)Enum.Parse(typeof(tipos), campos[1]);
		item.Pieza = (TipoPieza)Enum.Parse(typeof(TipoPieza), campos[2]);
		item.Nivel = Convert.ToInt32(campos[3]);
		item.Calidad = Convert.ToInt32(campos[4]);
		item.Valor = Convert.ToInt32(campos[5]);
		item.Acomular = Convert.ToBoolean(campos[6]);
		item.Consumo = Convert.ToInt32(campos[7]);
		item.Movimientos = Convert.ToInt32(campos[8]);
		item.Tiempo = Convert.ToInt32(campos[9]);
		// float.Parse uses the current culture, like the ToString that wrote the value.
		item.Gravedad = float.Parse(campos[10]);
		item.Energia = Convert.ToInt32(campos[11]);
		item.Recarga = Convert.ToInt32(campos[12]);
		item.Uso = (TipoUso)Enum.Parse(typeof(TipoUso), campos[13]);
		item.Espera = float.Parse(campos[14]);
		return item;
	}
	public bool Fabricar(Receta receta)
	{
		// Every material is checked before any is taken, so a recipe that fails changes nothing.
		// The loop below takes CantidadRequerida from each material's count.
		for (int i = 0; i < receta.Materiales.Length; i++)
		{
			if (Cantidad[receta.Materiales[i].ID] < receta.Materiales[i].CantidadRequerida)
			{
				Debug.Log(Cantidad[receta.Materiales[i].ID]);
				return false;
			}
		}
		for (int j = 0; j < receta.Materiales.Length; j++)
		{
			for (int k = 0; k < receta.Materiales[j].CantidadRequerida; k++)
			{
				Cantidad[receta.Materiales[j].ID]--;
			}
		}
		GoogleManager.Instance.Progress.Fabricados++;
		// Parts are added with a count of 0, like any part in AgregarObjeto; other results get the
		// recipe's Cantidad.
		if (DataBase[receta.ID].Tipo != tipos.Pieza)
		{
			AgregarObjeto(receta.ID, receta.Cantidad, 189007);
		}
		else
		{
			AgregarObjeto(receta.ID, 0, 189007);
		}
		return true;
	}
	/// <summary>
	/// Fills three drop entries on each level button in child order. Entry 0 cycles through IDs
	/// 262–275. Entry 1 cycles through consumables by quality. Entry 2 runs once through a list of
	/// parts interleaved by kind.
	/// </summary>
	private void AsignarDrops()
	{
		GameObject contenedorNiveles = Mapa.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1)
			.gameObject;
		int cantidadDrop = 1;
		int extraProbabilidad = 0;
		int siguiente = 262;
		for (int i = 0; i < contenedorNiveles.transform.childCount; i++)
		{
			if (contenedorNiveles.transform.GetChild(i).gameObject == null)
			{
				continue;
			}
			BotonNivel boton = contenedorNiveles.transform.GetChild(i).GetComponent<BotonNivel>();
			// Buttons 0–13 get 262–275 with count 1 and chance 20. Button 14 wraps back to 262
			// with count 2. Wraps at buttons 28, 42 and 56 raise the count to 5. From the wrap at
			// button 70 on, the chance rises by 1 instead.
			if (siguiente < 276)
			{
				boton.Objetos[0].ID = siguiente;
				boton.Objetos[0].Cantidad = cantidadDrop;
				boton.Objetos[0].Probabilidad = extraProbabilidad + 20;
				siguiente++;
				continue;
			}
			siguiente = 262;
			if (cantidadDrop < 5)
			{
				cantidadDrop++;
			}
			else
			{
				extraProbabilidad++;
			}
			boton.Objetos[0].ID = siguiente;
			boton.Objetos[0].Cantidad = cantidadDrop;
			boton.Objetos[0].Probabilidad = extraProbabilidad + 20;
			siguiente++;
		}
		siguiente = 0;
		cantidadDrop = 1;
		extraProbabilidad = 0;
		// Candidates are ordered quality 0, then 1, then 2, with index 8 left out. Chance is 20
		// plus the wrap bonus minus twice the quality, so a quality-2 item on the first pass gets
		// 16.
		List<int> candidatos = new List<int>();
		for (int j = 0; j < DataBase.Count; j++)
		{
			if (DataBase[j].Tipo == tipos.Consumible && DataBase[j].Calidad == 0)
			{
				candidatos.Add(j);
			}
		}
		for (int k = 0; k < DataBase.Count; k++)
		{
			if (DataBase[k].Tipo == tipos.Consumible && DataBase[k].Calidad == 1)
			{
				candidatos.Add(k);
			}
		}
		for (int l = 0; l < DataBase.Count; l++)
		{
			if (DataBase[l].Tipo == tipos.Consumible && DataBase[l].Calidad == 2 && l != 8)
			{
				candidatos.Add(l);
			}
		}
		for (int m = 0; m < contenedorNiveles.transform.childCount; m++)
		{
			if (contenedorNiveles.transform.GetChild(m).gameObject == null)
			{
				continue;
			}
			BotonNivel boton = contenedorNiveles.transform.GetChild(m).GetComponent<BotonNivel>();
			if (siguiente < candidatos.Count)
			{
				boton.Objetos[1].ID = candidatos[siguiente];
				boton.Objetos[1].Cantidad = cantidadDrop;
				boton.Objetos[1].Probabilidad = 20 + extraProbabilidad - DataBase[boton.Objetos[1].ID].Calidad * 2;
				siguiente++;
				continue;
			}
			siguiente = 0;
			if (cantidadDrop < 5)
			{
				cantidadDrop++;
			}
			else
			{
				extraProbabilidad++;
			}
			boton.Objetos[1].ID = candidatos[siguiente];
			boton.Objetos[1].Cantidad = cantidadDrop;
			boton.Objetos[1].Probabilidad = 20 + extraProbabilidad - DataBase[boton.Objetos[1].ID].Calidad * 2;
			siguiente++;
		}
		siguiente = 0;
		cantidadDrop = 1;
		extraProbabilidad = 0;
		candidatos.Clear();
		for (int n = 0; n < DataBase.Count; n++)
		{
			if (DataBase[n].Tipo != tipos.Pieza || DataBase[n].Calidad > 2)
			{
				continue;
			}
			// Leaves out the starter parts 42, 46, 50, 54 and 58 that Equipamentosbasicos hands
			// out, and parts above quality 2.
			switch (DataBase[n].ID)
			{
			default:
				if (DataBase[n].ID != 58)
				{
					candidatos.Add(n);
				}
				break;
			case 42:
			case 46:
			case 50:
			case 54:
				break;
			}
		}
		List<int> motores = new List<int>();
		List<int> generadores = new List<int>();
		List<int> engranajes = new List<int>();
		List<int> nucleos = new List<int>();
		List<int> amplificadores = new List<int>();
		for (int i = 0; i < candidatos.Count; i++)
		{
			switch (DataBase[candidatos[i]].Pieza)
			{
			case TipoPieza.Motor:
				motores.Add(candidatos[i]);
				break;
			case TipoPieza.Generador:
				generadores.Add(candidatos[i]);
				break;
			case TipoPieza.Engranaje:
				engranajes.Add(candidatos[i]);
				break;
			case TipoPieza.NucleoEnergia:
				nucleos.Add(candidatos[i]);
				break;
			case TipoPieza.AmplificadorGravedad:
				amplificadores.Add(candidatos[i]);
				break;
			}
		}
		candidatos.Clear();
		// Interleaves Motor, Generador, Engranaje, NucleoEnergia and AmplificadorGravedad by
		// position up to motores.Count, so each other kind's list must be at least that long.
		for (int i = 0; i < motores.Count; i++)
		{
			candidatos.Add(motores[i]);
			candidatos.Add(generadores[i]);
			candidatos.Add(engranajes[i]);
			candidatos.Add(nucleos[i]);
			candidatos.Add(amplificadores[i]);
		}
		for (int i = 0; i < contenedorNiveles.transform.childCount; i++)
		{
			if (contenedorNiveles.transform.GetChild(i).gameObject == null)
			{
				continue;
			}
			BotonNivel boton = contenedorNiveles.transform.GetChild(i).GetComponent<BotonNivel>();
			// Part drops have a count of 0, and their chance is 15 minus twice a candidate part's
			// Calidad. Buttons past the end of the list get ID -1.
			if (siguiente < candidatos.Count)
			{
				boton.Objetos[2].ID = candidatos[siguiente];
				boton.Objetos[2].Cantidad = 0;
				boton.Objetos[2].Probabilidad = 15 - DataBase[candidatos[i]].Calidad * 2;
				siguiente++;
			}
			else
			{
				boton.Objetos[2].ID = -1;
			}
		}
	}
	/// <summary>
	/// Adds one unit of id through the normal AgregarObjeto path.
	/// </summary>
	public void AgregarObjetoPrueba(int id)
	{
		AgregarObjeto(id, 1, 189007);
	}
}
