/*
 * Runs a crafting panel. The player opens a list of recipe buttons and picks one. The panel then
 * shows the product name, one ingredient row per material with owned/required counts, and a stat
 * comparison with what is equipped, and it crafts through the inventory. The selected recipe index
 * ID is the shared state: SeleccionarObjeto writes it, Update polls it each frame to toggle the
 * craft button, push the product ID into Objeto and rebuild the ingredient rows when it changes,
 * and Fabricar, Detalles and ActualizarUI all read it. Abrir and Cerrar put ID and AnteriorID back
 * to -1, and every visible text picks its language by indexing arrays with
 * Inventario.Instance.Idioma.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Fabrica : MonoBehaviour {
	/// <summary>
	/// Indexed by ID. Each entry's ID is an item in the inventory database, Materiales lists
	/// ingredient item IDs with CantidadRequerida, and Cantidad is the amount produced.
	/// </summary>
	public Receta[] Recetas; //Lista de Recetas para la fabrica
	/// <summary>
	/// Value of ID when Update last rebuilt the rows. Abrir and Cerrar reset it together with ID,
	/// so both sit at -1 and Update sees no change until a new recipe is picked.
	/// </summary>
	int AnteriorID =-1;//Para ver el cambio del objeto seleccionado
	public Inventario IJ;//Manda a llamar inventario para buscar objetos y verificar si tiene materiales suficientes
	public Slots Objeto;//Envia el ID del objeto disponible para fabricar
	
	/// <summary>
	/// -1 means nothing is selected. Any other value is an index into Recetas, not an item ID, so
	/// it must stay below Recetas.Length.
	/// </summary>
	public int ID = -1; // Guarda la receta que como ID para obtener ingredientes y resultado del producto
	/// <summary>
	/// Copied from ID only inside ActualizarUI when ID is above -1, so it keeps the last valid
	/// recipe after ID drops back to -1; the display branches in Update read it.
	/// </summary>
	int Receta = -1;//Guarda el ID de la receta seleccionada para evitar saltos
	
	/// <summary>
	/// Both text arrays are indexed by the language value and need one entry per language.
	/// </summary>
	public string[] TextoIngredientesNesesario;//Para mostrar en la cajita los ingredientes necesarios para la receta
	public string[] TextoSeleccionaObjeto;//Muestra un texto para indicarle al jugador que seleccione un objeto (Dependiendo de los idiomas)
	public GameObject TextoIngredientePrefab;//Prefab de texto de ingredientes
	public GameObject Botones;//prefab de botones para mostrar las recetas
	public GameObject SeleccionObjetos;//Panel donde contiene los botones
	public GameObject DatosObjeto;
	public GameObject Estatus;
	
	public GameObject BotonFabricaPrefab;//Prefab de botón de fabrica
	/// <summary>
	/// Rows instantiated for the current recipe; ActualizarUI destroys them and allocates a new
	/// array on every call.
	/// </summary>
	public GameObject[] Ingredientes;// Lista de GameObjects de diferentes ingredientes
	public GameObject BotonFabricar;//Botón de Fabrica
	public Text Nombre;// Nombre del objeto Fabricado
	public Text ListaIngredientes;//Muestra los ingredientes necesarios para fabricar al objeto
	
	/// <summary>
	/// Looked up lazily in Update, and only while the active scene has build index 0; Fabricar
	/// copies its volume onto the craft sound.
	/// </summary>
	AudioSource Comtrol;//Control de Sonido
	public AudioClip SonidoFabricado;//Cuando se fabrica un ojeto
	
	/// <summary>
	/// Taken in Start from the object named "Inventario"; Fabricar uses it to raise notice 7 when
	/// crafting fails.
	/// </summary>
	Conversaciones AC;
	
	public GameObject ConsumibleEstatus;
	
	
	void Start()
	{
		AC = GameObject.Find ("Inventario").GetComponent<Conversaciones> ();
	}
	void Update ()
	{
		// Only written while a recipe is selected; with ID at -1 Objeto keeps its last value until
		// Cerrar clears it.
		if (ID>-1)
		{
			//Mandar el ID del Objeto conseguido de la receta
			Objeto.ID = Recetas[ID].ID;
		}
		
		// Comparing first means SetActive is called only on frames where the button's visibility
		// actually has to change.
		if (BotonFabricar.activeSelf != ID > -1)
		{
			BotonFabricar.SetActive(ID > -1);//Mostrar el botón de Fabricar
		}
		
		// Runs before the text code below, so Receta is already updated for the new selection in
		// the same frame.
		if (ID != AnteriorID)
		{
			//Si la id anterior es diferente
			ActualizarUI ();
			AnteriorID = ID;//Actualizar la id anterior
		}
		
		// Retried every frame in scene 0 until an object named "SFX" with an AudioSource is found.
		if(SceneManager.GetActiveScene().buildIndex == 0 && Comtrol==null)
		{
			
			Comtrol = GameObject.Find ("SFX").GetComponent<AudioSource> ();
		}
		
		// Three cases: no selection shows the prompt; a recipe with a positive Cantidad whose
		// product is not a Pieza shows the name with a count; anything else shows the name alone.
		if (ID < 0)
		{
			Nombre.text = string.Empty;
			ListaIngredientes.text = TextoSeleccionaObjeto[(int)Inventario.Instance.Idioma];
			
		}else if(Recetas[Receta].Cantidad>0 && IJ.DatosObjetos(Recetas[Receta].ID, tipos.DBItem).Tipo!= tipos.Pieza)
		{
			// Calidad 0 to 3 maps to white, green, cyan and blue; any other value leaves the color
			// from an earlier frame.
			switch(IJ.DatosObjetos(Recetas[Receta].ID, tipos.DBItem).Calidad)
			{
				case 0:
				Nombre.color = Color.white;
				break;
				
				case 1:
				Nombre.color = Color.green;
				break;
				
				case 2:
				Nombre.color = Color.cyan;
				break;
				
				case 3:
				Nombre.color = Color.blue;
				break;
			}
			
			// The name takes the quality color while the rich text tag keeps the count white, e.g.
			// Cantidad 3 gives "Name x3" with "x3" in white.
			Nombre.text = IJ.DatosObjetos(Recetas[ID].ID, tipos.DBItem).Nombre[(int)Inventario.Instance.Idioma] +"<color=#ffffffff> x" + Recetas[ID].Cantidad +"</color> ";
			
			ListaIngredientes.text = TextoIngredientesNesesario[(int)Inventario.Instance.Idioma];
		}else
		{
			switch(IJ.DatosObjetos(Recetas[Receta].ID, tipos.DBItem).Calidad)
			{
				case 0:
				Nombre.color = Color.white;
				break;
				
				case 1:
				Nombre.color = Color.green;
				break;
				
				case 2:
				Nombre.color = Color.cyan;
				break;
				
				case 3:
				Nombre.color = Color.blue;
				break;
			}
			Nombre.text = IJ.DatosObjetos(Recetas[Receta].ID, tipos.DBItem).Nombre[(int)Inventario.Instance.Idioma] ;
			
			ListaIngredientes.text = TextoIngredientesNesesario[(int)Inventario.Instance.Idioma];
		}
	}
	//Metodo para intentar fabricar el objeto
	public void Fabricar()
	{
		// Bounds check on both ends, so a stale or out-of-range ID does nothing except the refresh
		// below.
		if (ID>-1 && ID < Recetas.Length)
		{
			// The inventory checks and consumes the materials and reports success; on false only
			// the notice is shown.
			if (IJ.Fabricar(Recetas[ID]))
			{
				// Each successful craft gets its own AudioSource, so rapid crafts play side by
				// side; every one is destroyed after the clip's length.
				AudioSource Efecto = gameObject.AddComponent<AudioSource>();
				Efecto.volume = Comtrol.volume;
				Efecto.clip = SonidoFabricado;
				Efecto.Play();
				Destroy(Efecto, SonidoFabricado.length);
				
			}else
			{
				AC.IniciarAvisos(7);
			}
		}
		// Called on success and failure alike, so the owned/required counts reflect any materials
		// just consumed.
		ActualizarUI ();
	}
	
	/// <summary>
	/// Rebuilds the ingredient rows for the selected recipe. With ID at -1 it only clears the old
	/// rows, which is how Abrir and Cerrar empty the list.
	/// </summary>
	void ActualizarUI()
	{
		//Destruyendo anteriores ingredientes
		foreach (GameObject Materiales in Ingredientes)
		{
			// Unity objects that were already destroyed compare equal to null, so rows removed
			// elsewhere are skipped.
			if (Materiales!= null)
			{
				Destroy(Materiales.gameObject);
			}
		}
		
		if(ID > -1)
		{
			Receta = ID;//Evita los saltos en la ui cuando quitas el focus
			if (Receta == -1)
			{
				return;
			}
			//Generando Elementos de texto de ingredientes
			Ingredientes = new GameObject[Recetas[Receta].Materiales.Length];
			for(int r =0; r< Ingredientes.Length; r++)
			{
				Ingredientes[r] = Instantiate(TextoIngredientePrefab );

				// Rows hang under child 1 of this object's child 2, so reordering the panel's
				// children moves or breaks the list.
				Ingredientes[r].transform.SetParent(transform.GetChild(2).transform.GetChild(1).transform);
				
				Ingredientes[r].GetComponent<Text>().text =   IJ.DatosObjetos(Recetas[Receta].Materiales[r].ID, tipos.DBItem).Nombre[(int)Inventario.Instance.Idioma];
				
				switch(IJ.DatosObjetos(Recetas[Receta].Materiales[r].ID , tipos.DBItem).Calidad)
				{
					case 0:
					Ingredientes[r].GetComponent<Text>().color = Color.white;
					break;
				
					case 1:
					Ingredientes[r].GetComponent<Text>().color = Color.green;
					break;
				
					case 2:
					Ingredientes[r].GetComponent<Text>().color = Color.cyan;
					break;
				
					case 3:
					Ingredientes[r].GetComponent<Text>().color = Color.blue;
					break;
				}
				//Reajustando el tamaño del prefab por que da errores gráficos en 1080p
				Ingredientes[r].transform.localScale = new Vector3(1, 1, 1);
				// Shows owned over required, e.g. 5 owned of 3 required reads "5/3". Item IDs
				// double as indexes into IJ.Cantidad.
				Ingredientes[r].transform.GetChild(0).GetComponent<Text>().text = ""+IJ.Cantidad[Recetas[Receta].Materiales[r].ID]+ "/"+ Recetas[Receta].Materiales[r].CantidadRequerida;
				

				// More than required is green, exactly enough is yellow and too few is red, e.g. 2
				// owned against 3 required is red.
				if(IJ.Cantidad[Recetas[Receta].Materiales[r].ID] > Recetas[Receta].Materiales[r].CantidadRequerida)
				{
					Ingredientes[r].transform.GetChild(0).GetComponent<Text>().color = Color.green;
				}else if (IJ.Cantidad[Recetas[Receta].Materiales[r].ID] == Recetas[Receta].Materiales[r].CantidadRequerida)
				{
					Ingredientes[r].transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
				}else if (IJ.Cantidad[Recetas[Receta].Materiales[r].ID] < Recetas[Receta].Materiales[r].CantidadRequerida)
				{
					Ingredientes[r].transform.GetChild(0).GetComponent<Text>().color = Color.red;
				}
			}
		}
	}
	//Abrir el panel de slecionar acciones
	public void AbrirPanelSelecion()
	{
		// Hides the details panel, shows the selection panel and adds one button per recipe under
		// Botones. Buttons are only removed by CerrarPanelSelecion, so every open needs a matching
		// close or the list doubles.
		if (DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		SeleccionObjetos.SetActive(true);
		
		for (int i = 0; i < Recetas.Length; i = i+1)
		{
			GameObject Boton = Instantiate(BotonFabricaPrefab);
			Boton.transform.SetParent(Botones.transform);
			Boton.transform.localScale = new Vector3(1, 1, 1);
			// Each button receives this Fabrica, its recipe and the three detail panels it may
			// toggle.
			Boton.GetComponent<BotonFabrica>().fabrica = this;
			Boton.GetComponent<BotonFabrica>().CambiarObjeto(Recetas[i]);
			Boton.GetComponent<BotonFabrica>().AsignarVentanas(DatosObjeto, Estatus, ConsumibleEstatus);
			
		}
	}
	//Cerrar el panel de slecionar acciones
	public void CerrarPanelSelecion()
	{
		// Walks from the last child down to index 0 and destroys every recipe button.
		for(int u = Botones.transform.childCount-1; u > -1; u = u-1)
		{
			Destroy(Botones.transform.GetChild(u).gameObject);
		}
		// Reopens details when Objeto still holds a product, then the check below hides them again
		// if no recipe is selected.
		if (Objeto.ID > -1)
		{
			DatosObjeto.SetActive(true);
		}
		SeleccionObjetos.SetActive(false);
		
		if (ID < 0 && DatosObjeto.activeSelf)
		{
			DatosObjeto.SetActive(false);
		}
		
		// Refreshes the description and stat panels for the current ID; with ID at -1 it changes
		// nothing.
		Detalles();
	}
	
	/// <summary>
	/// The id is a recipe index. Detalles runs twice, once here and again inside
	/// CerrarPanelSelecion.
	/// </summary>
	public void SeleccionarObjeto(int id)
	{
		ID = id;
		Detalles();
		CerrarPanelSelecion();
	}
	
	/// <summary>
	/// Clears the selection and reactivates every direct child. ActualizarUI with ID at -1 only
	/// removes leftover ingredient rows.
	/// </summary>
	public void Abrir()
	{
		ID = -1;
		AnteriorID = -1;
		foreach (Transform Hijo in transform)
		{
			if (!Hijo.gameObject.activeSelf)
			{
				Hijo.gameObject.SetActive(true);
				
			}
		}
		
		ActualizarUI ();
	}
	/// <summary>
	/// Clears the rows before hiding the children. Objeto.ID is reset here because Update stops
	/// writing it once ID is -1.
	/// </summary>
	public void Cerrar()
	{
		ID = -1;
		Objeto.ID = -1;
		AnteriorID = -1;
		ActualizarUI ();
		
		DatosObjeto.SetActive(false);
		
		foreach (Transform Hijo in transform)
		{
			if (Hijo.gameObject.activeSelf)
			{
				Hijo.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Fills the description for the selected product. A Pieza shows Estatus comparing it with the
	/// equipped item in the same slot, a Consumible shows ConsumibleEstatus, and any other type
	/// hides both.
	/// </summary>
	public void Detalles()
	{
		int IDObjeto = -1;
		if (ID>-1)
		{
			DatosObjeto.transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Descripcion[(int)Inventario.Instance.Idioma];
			if(!DatosObjeto.activeSelf)
			{
				DatosObjeto.SetActive(true);
			}
			
			if(ConsumibleEstatus.activeSelf)
			{
				ConsumibleEstatus.SetActive(false);
			}
			
			
			if(IJ.DataBase[Recetas[ID].ID].Tipo == tipos.Pieza)
			{
				// The product's Pieza value, cast to int, selects which equipped item to compare
				// against.
				IDObjeto = (int)IJ.DataBase[Recetas[ID].ID].Pieza;
				if(!Estatus.activeSelf)
				{
					Estatus.SetActive(true);
				}
				
					//Movimientos
					Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Movimientos.ToString();
					// Each Estatus child holds one stat row: its child 0 shows the crafted item's
					// value and its child 1's first child shows the equipped value.
					Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(IDObjeto, tipos.Equipados).Movimientos.ToString();
					
					// The larger value turns green and the smaller red, and equal values are both
					// white, e.g. 4 crafted against 2 equipped colors the crafted side green.
					if(IJ.DataBase[Recetas[ID].ID].Movimientos > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Movimientos)
					{
						Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Movimientos < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Movimientos)
					{
						Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Movimientos == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Movimientos)
					{
						Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Tiempo El tiempo requerido para que el Velcro comience a consumir energía.
					Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Tiempo.ToString()+"s"   ;
					// Tiempo values get an "s" suffix and use the same green/red/white comparison.
					Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(IDObjeto, tipos.Equipados).Tiempo.ToString()+"s";
					
					if(IJ.DataBase[Recetas[ID].ID].Tiempo > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Tiempo)
					{
						Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Tiempo < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Tiempo)
					{
						Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Tiempo == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Tiempo)
					{
						Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Espera Tiempo que el Velcro ahorra en reiniciar procesos.
					Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "-"+IJ.DataBase[Recetas[ID].ID].Espera.ToString()+"s";
					// Both Espera values are prefixed with "-" and followed by "s".
					Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "-"+IJ.DatosObjetos(IDObjeto, tipos.Equipados).Espera.ToString()+"s";
					
					if(IJ.DataBase[Recetas[ID].ID].Espera > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Espera)
					{
						Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Espera < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Espera)
					{
						Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Espera == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Espera)
					{
						Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Gravedad Multiplicador del consumo de energía.
					Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DataBase[Recetas[ID].ID].Gravedad *1000)).ToString();
					// Gravedad is scaled by 1000 and truncated toward zero, e.g. 0.0125 becomes
					// 12. The color comparison still uses the unscaled values.
					Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = ((int)(IJ.DatosObjetos(IDObjeto, tipos.Equipados).Gravedad *1000)).ToString();
					
					if(IJ.DataBase[Recetas[ID].ID].Gravedad > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Gravedad)
					{
						Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Gravedad < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Gravedad)
					{
						Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Gravedad == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Gravedad)
					{
						Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Consumo Mantenimiento de energía
					Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Consumo.ToString();
					// Consumo is shown as-is.
					Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(IDObjeto, tipos.Equipados).Consumo.ToString();
					
					if(IJ.DataBase[Recetas[ID].ID].Consumo > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Consumo)
					{
						Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Consumo < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Consumo)
					{
						Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Consumo == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Consumo)
					{
						Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Energía Cantidad de energía que recupera el portable por cada uso.
					Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Energia.ToString();
					// Energia uses the same row layout and comparison.
					Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(IDObjeto, tipos.Equipados).Energia.ToString();
					
					if(IJ.DataBase[Recetas[ID].ID].Energia > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Energia)
					{
						Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Energia < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Energia)
					{
						Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Energia == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Energia)
					{
						Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
					//Recarga Es la velocidad total de carga si el portable se encuentra conectado a una toma eléctrica.
					Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text = IJ.DataBase[Recetas[ID].ID].Recarga.ToString() + " X s";
					// Recarga values are suffixed with " X s".
					Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = IJ.DatosObjetos(IDObjeto, tipos.Equipados).Recarga.ToString() + " X s";
					
					if(IJ.DataBase[Recetas[ID].ID].Recarga > IJ.DatosObjetos(IDObjeto, tipos.Equipados).Recarga)
					{
						Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.red;
						Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.green;
					}else if (IJ.DataBase[Recetas[ID].ID].Recarga < IJ.DatosObjetos(IDObjeto, tipos.Equipados).Recarga)
					{
						Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.green;
						Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.red;
					}else if (IJ.DataBase[Recetas[ID].ID].Recarga == IJ.DatosObjetos(IDObjeto, tipos.Equipados).Recarga)
					{
						Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = Color.white;
						Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.white;
					}
			}
			else
			{
				// Estatus belongs to the Pieza branch only and is hidden for every other type.
				if (Estatus.activeSelf)
				{
					Estatus.SetActive(false);
				}
				
				
				if(IJ.DataBase[Recetas[ID].ID].Tipo == tipos.Consumible)
				{
					if(!ConsumibleEstatus.activeSelf)
					{
						ConsumibleEstatus.SetActive(true);
					}
					
					// Shows the item's Espera minus the current Estatus.Espera when positive, e.g.
					// 10 minus 4 with language index 1 reads "6 Seconds"; otherwise the instant
					// word.
					if(Inventario.Instance.DataBase[Recetas[ID].ID].Espera- Inventario.Instance.Estatus.Espera > 0)
					{
						// Five entries each, so the language value must be 0 to 4 here.
						string[] Segundos = {"Segundos","Seconds", "Secondes", "Sekunden", "Secondi" };
						ConsumibleEstatus.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = (Inventario.Instance.DataBase[Recetas[ID].ID].Espera - Inventario.Instance.Estatus.Espera).ToString() + " " +Segundos[(int)Inventario.Instance.Idioma];
					}
					else
					{
						string[] Instantáneo = {"Instantáneo","Instant", "Instant", "Augenblick", "Istante" };
						ConsumibleEstatus.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = Instantáneo[(int)Inventario.Instance.Idioma];
					}
					
					// Shows the item's Consumo minus the current Estatus.Consumo when positive;
					// otherwise the literal "50".
					if(Inventario.Instance.DataBase[Recetas[ID].ID].Consumo  - Inventario.Instance.Estatus.Consumo > 0)
					{
						ConsumibleEstatus.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = (Inventario.Instance.DataBase[Recetas[ID].ID].Consumo - Inventario.Instance.Estatus.Consumo).ToString();
					}else
					{
						ConsumibleEstatus.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = "50";
					}
				}else
				{
					// Neither Pieza nor Consumible, so both stat panels end up hidden.
					if (ConsumibleEstatus.activeSelf)
					{
						ConsumibleEstatus.SetActive(false);
					}
				}
			}
		}
	}
}
