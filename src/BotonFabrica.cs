/*
 * Drives one recipe button in a crafting list and the shared detail panels it fills. Every frame,
 * Update mirrors the button's Articulo into its name, quality colour, icon and count labels,
 * reading item data from the Inventario found in the scene. CambiarObjeto sets the article and
 * AsignarVentanas hands in the shared description, stat and consumable panels. Seleccionar reports
 * the button's sibling index to Fabrica. Detalles highlights only this button among its siblings
 * and fills the panels. Equipment is compared stat by stat with the entry IJ.DatosObjetos returns
 * for the item's Pieza, and consumables show their wait and consumption minus
 * Inventario.Instance.Estatus.
 */
using UnityEngine;using UnityEngine.UI;
/// <summary>
/// IJ is looked up lazily by the scene object name "Inventario". The frame that finds it only
/// caches it, so the labels fill from the next frame on. Because the labels are rebuilt every
/// frame, a new article set by CambiarObjeto appears without any further call. DestruirCantidad
/// limits the count label's destruction to a single attempt, and IndicePieza is only meaningful
/// after Detalles has handled a Pieza item.
/// </summary>
public class BotonFabrica : MonoBehaviour {[HideInInspector]public Fabrica fabrica;[HideInInspector]public Inventario IJ;public Articulo articulo;public Text Nombre;public Slots Icono;public Text Cantidad;bool DestruirCantidad=true;GameObject VentanaTienda,DatosObjeto,Estatus;public GameObject BotonSeleccionar,ConsumibleEstatus;int IndicePieza;void Start(){}void Update(){if(IJ==null&&GameObject.Find("Inventario")!=null){
// The name array is indexed by the language value cast to int, so every Nombre entry needs as many
// entries as that value can reach. Quality picks the name colour.
IJ=GameObject.Find("Inventario").GetComponent<Inventario>();}else if(IJ!=null){Nombre.text=IJ.DataBase[articulo.ID].Nombre[(int)Inventario.Instance.Idioma];Icono.ID=articulo.ID;switch (IJ.DataBase[articulo.ID].Calidad){
// A Calidad outside 0 to 3 matches no case and leaves whatever colour the label already had.
case 0:Nombre.color=Color.white;break;case 1:Nombre.color=Color.green;break;case 2:Nombre.color=Color.cyan;break;case 3:Nombre.color=Color.blue;break;}
// Once the count label is destroyed, Unity reports Cantidad as null. A later article with a
// positive count then shows no count, because the first branch needs Cantidad to be non-null.
// Seleccionar identifies the recipe only by this button's position among its siblings, so the
// child order must match the order Fabrica uses.
if(articulo.Cantidad>0&&Cantidad!=null){Cantidad.text="x"+articulo.Cantidad.ToString();}else if(DestruirCantidad){Destroy(Cantidad.gameObject);DestruirCantidad=false;}}}public void Seleccionar(){fabrica.SeleccionarObjeto(transform.GetSiblingIndex());Debug.Log(transform.GetSiblingIndex());}
/// <summary>
/// These panels are read by Detalles without checks, so this must run before Detalles is first
/// called.
/// </summary>
public void AsignarVentanas(GameObject datosObjeto,GameObject estatus,GameObject consumibleEstatus){DatosObjeto=datosObjeto;Estatus=estatus;ConsumibleEstatus=consumibleEstatus;}
/// <summary>
/// Detalles calls GetComponent&lt;BotonFabrica&gt;() on every sibling under the same parent and
/// reads its BotonSeleccionar, so every sibling needs that component. After the loop only this
/// button's marker is active. The description in DatosObjeto is written for every item type before
/// the type-specific panels are chosen. For a Pieza, Pieza cast to int picks the equipped entry to
/// compare against.
/// </summary>
public void CambiarObjeto(Receta Actual){articulo=new Articulo(Actual);}public void Detalles(){for(int i=0;i<transform.parent.transform.childCount;i++){if(transform.parent.transform.
GetChild(i).gameObject.GetComponent<BotonFabrica>().BotonSeleccionar.activeSelf){transform.parent.transform.GetChild(i).gameObject.GetComponent<BotonFabrica>().
BotonSeleccionar.SetActive(false);}}if(!BotonSeleccionar.activeSelf){BotonSeleccionar.SetActive(true);}DatosObjeto.transform.GetChild(0).GetComponent<Text>().text=IJ.DataBase[articulo.
ID].Descripcion[(int)Inventario.Instance.Idioma];if(!DatosObjeto.activeSelf){DatosObjeto.SetActive(true);}if(IJ.DataBase[articulo.ID].Tipo==tipos.Pieza){IndicePieza=(int)IJ.DataBase[articulo.ID].Pieza;if(!Estatus.activeSelf){Estatus.SetActive(true);}if(ConsumibleEstatus.activeSelf){ConsumibleEstatus.SetActive(false);}
// Each stat row in Estatus holds the recipe value at child 0 and the equipped value at child
// 1/child 0. IndicePieza is the recipe's Pieza cast to int and selects the equipped item to compare
// against. A higher recipe value always turns the recipe green and the equipped value red. For
// example, Movimientos 5 against 3 gives a green 5 and a red 3. Equal values turn both white.
Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text=IJ.DataBase[articulo.ID].Movimientos.ToString();Estatus.transform.GetChild(0).transform.GetChild(1).
transform.GetChild(0).GetComponent<Text>().text=IJ.DatosObjetos(IndicePieza,tipos.Equipados).Movimientos.ToString();if(IJ.DataBase[articulo.ID].Movimientos>IJ.DatosObjetos(IndicePieza,tipos.
Equipados).Movimientos){Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().
color=Color.green;}else if(IJ.DataBase[articulo.ID].Movimientos<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Movimientos){Estatus.transform.GetChild(0).transform.GetChild(1).transform.
			GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[articulo.
				ID].Movimientos==IJ.DatosObjetos(IndicePieza,tipos.Equipados).Movimientos){Estatus.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=
				Color.white;Estatus.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().color=Color.white;}Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().
				text=IJ.DataBase[articulo.ID].Tiempo.ToString()+"s";Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text=IJ.DatosObjetos(
				IndicePieza,tipos.Equipados).Tiempo.ToString()+"s";if(IJ.DataBase[articulo.ID].Tiempo>IJ.DatosObjetos(IndicePieza,tipos.Equipados).Tiempo){Estatus.transform.GetChild(1).transform.GetChild(
					1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.green;}else if(
					IJ.DataBase[articulo.ID].Tiempo<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Tiempo){Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<
					Text>().color=Color.green;Estatus.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[articulo.ID].Tiempo==IJ.
					DatosObjetos(IndicePieza,tipos.Equipados).Tiempo){Estatus.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.white;Estatus.
					transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.white;}Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text=
					"-"+IJ.DataBase[articulo.ID].Espera.ToString()+"s";Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text="-"+IJ.
					DatosObjetos(IndicePieza,tipos.Equipados).Espera.ToString()+"s";if(IJ.DataBase[articulo.ID].Espera>IJ.DatosObjetos(IndicePieza,tipos.Equipados).Espera){Estatus.transform.GetChild(
						2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color=
						Color.green;}else if(IJ.DataBase[articulo.ID].Espera<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Espera){Estatus.transform.GetChild(2).transform.GetChild(1).transform.
						GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[
							articulo.ID].Espera==IJ.DatosObjetos(IndicePieza,tipos.Equipados).Espera){Estatus.transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().
							color=Color.white;Estatus.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().color=Color.white;}Estatus.transform.GetChild(3).transform.GetChild(
								0).GetComponent<Text>().text=((int)(IJ.DataBase[articulo.ID].Gravedad*1000)).ToString();Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(
									0).GetComponent<Text>().text=((int)(IJ.DatosObjetos(IndicePieza,tipos.Equipados).Gravedad*1000)).ToString();if(IJ.DataBase[articulo.ID].Gravedad>IJ.DatosObjetos(
									IndicePieza,tipos.Equipados).Gravedad){Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.
									GetChild(3).transform.GetChild(0).GetComponent<Text>().color=Color.green;}else if(IJ.DataBase[articulo.ID].Gravedad<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Gravedad){
										// The Gravedad row shows each value times 1000 truncated
										// to an int, but the colours compare the raw values. For
										// example, 0.0125 against 0.0121 shows 12 and 12 yet still
										// colours them green and red.
										Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(3).
										transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[articulo.ID].Gravedad==IJ.DatosObjetos(IndicePieza,tipos.
											Equipados).Gravedad){Estatus.transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.white;
											// Stat rows are addressed only by child index: 0
											// Movimientos, 1 Tiempo, 2 Espera, 3 Gravedad, 4
											// Consumo, 5 Energia, 6 Recarga. Reordering the
											// children of Estatus in the scene would put values
											// under the wrong labels. Each row reads
											// IJ.DatosObjetos twice or more, once for its text and
											// again for each comparison reached.
											Estatus.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().color=Color.white;}Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().
											text=IJ.DataBase[articulo.ID].Consumo.ToString();Estatus.transform.GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text=IJ.DatosObjetos(
											IndicePieza,tipos.Equipados).Consumo.ToString();if(IJ.DataBase[articulo.ID].Consumo>IJ.DatosObjetos(IndicePieza,tipos.Equipados).Consumo){Estatus.transform.
											GetChild(4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.GetChild(4).transform.GetChild(0).
											GetComponent<Text>().color=Color.green;}else if(IJ.DataBase[articulo.ID].Consumo<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Consumo){Estatus.transform.GetChild(
												4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().
												color=Color.red;}else if(IJ.DataBase[articulo.ID].Consumo==IJ.DatosObjetos(IndicePieza,tipos.Equipados).Consumo){Estatus.transform.GetChild(
													4).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.white;Estatus.transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().
													color=Color.white;}Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text=IJ.DataBase[articulo.ID].Energia.ToString();Estatus.transform.GetChild(
														5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text=IJ.DatosObjetos(IndicePieza,tipos.Equipados).Energia.ToString();if(IJ.DataBase[articulo.ID].
														Energia>IJ.DatosObjetos(IndicePieza,tipos.Equipados).Energia){Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;
														// Text formats differ by row: Tiempo ends in "s",
														// Espera is written as "-N s", Recarga as "N X s",
														// and the other rows are plain numbers. Formatting
														// never feeds into the comparisons, which always use
														// the unformatted values.
														Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().color=Color.green;}else if(IJ.DataBase[articulo.ID].Energia<IJ.DatosObjetos(IndicePieza,tipos.
															Equipados).Energia){Estatus.transform.GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(5).
															transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[articulo.ID].Energia==IJ.DatosObjetos(IndicePieza,tipos.Equipados).Energia){Estatus.transform.
																GetChild(5).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.white;Estatus.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().
																color=Color.white;}Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().text=IJ.DataBase[articulo.ID].Recarga.ToString()+" X s";Estatus.transform.GetChild(
																	6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text=IJ.DatosObjetos(IndicePieza,tipos.Equipados).Recarga.ToString()+" X s";if(IJ.DataBase[articulo.ID].Recarga>IJ.DatosObjetos(
																	IndicePieza,tipos.Equipados).Recarga){Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=Color.red;Estatus.transform.GetChild(6).transform.GetChild(
																		0).GetComponent<Text>().color=Color.green;}else if(IJ.DataBase[articulo.ID].Recarga<IJ.DatosObjetos(IndicePieza,tipos.Equipados).Recarga){Estatus.transform.GetChild(6).transform.GetChild(
																			1).transform.GetChild(0).GetComponent<Text>().color=Color.green;Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color=Color.red;}else if(IJ.DataBase[
																			articulo.ID].Recarga==IJ.DatosObjetos(IndicePieza,tipos.Equipados).Recarga){Estatus.transform.GetChild(6).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color=
																			Color.white;Estatus.transform.GetChild(6).transform.GetChild(0).GetComponent<Text>().color=Color.white;}}else{if(Estatus.activeSelf){Estatus.SetActive(false);}if(IJ.DataBase[
																				articulo.ID].Tipo==tipos.Consumible){if(!ConsumibleEstatus.activeSelf){ConsumibleEstatus.SetActive(true);}if((Inventario.Instance.DataBase[articulo.ID].Espera-
																					Inventario.Instance.Estatus.Espera)>0.0f){string[] EsperaTiempo={"Segundos","Seconds","Secondes","Sekunden","Secondi"};ConsumibleEstatus.transform.GetChild(0).transform.GetChild(
																						0).gameObject.GetComponent<Text>().text=(Inventario.Instance.DataBase[articulo.ID].Espera-Inventario.Instance.Estatus.Espera).ToString()+" "+EsperaTiempo[(int)Inventario.
																						Instance.Idioma];}else{string[] EsperaTiempo={"Instantáneo","Instant","Instant","Augenblick","Istante"};ConsumibleEstatus.transform.GetChild(
																							0).transform.GetChild(0).gameObject.GetComponent<Text>().text=EsperaTiempo[(int)Inventario.Instance.Idioma];}
																// Consumables show differences from
																// Inventario.Instance.Estatus. A wait of 5 against a
																// current Espera of 2 prints "3" plus the seconds
																// word, while 0 or less prints the instant word.
																// Both word arrays hold five entries indexed by
																// Idioma. Consumption 70 against 30 prints "40", but
																// any difference of zero or less prints the fixed
																// text "50". An item that is neither Pieza nor
																// Consumible hides both stat panels and leaves only
																// the description.
																if((Inventario.Instance.DataBase[articulo.ID].Consumo-Inventario.Instance.Estatus.Consumo)>0){ConsumibleEstatus.transform.GetChild(
																	1).transform.GetChild(0).gameObject.GetComponent<Text>().text=(Inventario.Instance.DataBase[articulo.ID].Consumo-Inventario.Instance.Estatus.Consumo).ToString();}
																else{ConsumibleEstatus.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text="50";}}else if(ConsumibleEstatus.activeSelf){ConsumibleEstatus.
																	SetActive(false);}}}}
