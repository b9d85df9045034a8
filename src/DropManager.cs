using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Drop
{
	[HideInInspector]
	public string Nombre;
	public int ID;
	public int Cantidad;
	[Range(0.1f,100)]
	public float Probabilidad=0.1f;

	public Drop(Drop item)
	{
		ID=item.ID;
		Cantidad=item.Cantidad;
		Probabilidad=item.Probabilidad;
		Nombre=Inventario.Instance.DataBase[ID].Nombre[0];
	}
	public Drop()
	{
		Nombre="Nimguno";
		ID=-1;
		Cantidad=0;
		Probabilidad=0; 
	}
	public string DropString()
	{
		string datos=ID.ToString();
		datos+="&"+Cantidad;
		datos+="&"+Probabilidad;
		return datos;
	}
	/// <summary>
	/// Reverses DropString: fields are split on '&amp;' in the order ID, Cantidad, Probabilidad.
	/// </summary>
	public void StringDatos(string d)
	{
		string[] campos=d.Split('&');
		ID=System.Convert.ToInt32(campos[0]);
		Cantidad=System.Convert.ToInt32(campos[1]);
		Probabilidad=float.Parse(campos[2]);
	}
}
public class DropManager : MonoBehaviour {

	int MaxDrop;
	public Drop[] Items;
	public Slots[] slots;
	Inventario IJ;
	public GameObject ObjetosDrop;
	// Use this for initialization
	[HideInInspector]
	void Start ()
	{

		MaxDrop=slots.Length;
		if(GameObject.Find("Inventario")!=null)
		{
			IJ=GameObject.Find("Inventario").GetComponent<Inventario>();
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps the roll loop within Items when AsignarDrops supplies fewer drops than there are
		// slots.
		if(MaxDrop>Items.Length)
		{
			MaxDrop=Items.Length;
		}
	}

	/// <summary>
	/// Copies each entry, so later edits to the passed array do not change Items.
	/// </summary>
	public void AsignarDrops(Drop[] Objetos)
	{
		Items=new Drop[Objetos.Length];
		for(int i=0;i<Items.Length;i++)
		{
			Items[i]=new Drop(Objetos[i]);
		}

	}
	public void GetDrop()
	{
		// The drops may have been replaced this frame, so the roll covers the current Items.
		MaxDrop=System.Math.Min(slots.Length,Items.Length);
		if(IJ!=null)
		{
			for(int i=0;i<MaxDrop;i++)
			{
				// One-in-rango chances: Probabilidad 25 gives rango=4 and a 1 in 4 roll; at 100, rango=1 and
				// the drop always lands. The int cast truncates, so 30 gives rango=3 (about 33%).
				int rango=(int)(1.0/(Items[i].Probabilidad/100.0));
				if(Random.Range(0,rango)==0)
				{

					// A zero Cantidad still adds the item, passing 0, and shows its slot without a
					// count label.
					if(Items[i].Cantidad>0)
					{
						if(ObjetosDrop.activeSelf==false)
						{
							ObjetosDrop.SetActive(true);
						}
						IJ.AgregarObjeto(Items[i].ID,Items[i].Cantidad,189007);
						slots[i].gameObject.SetActive(true);
						slots[i].Tipo=tipos.DBItem;
						slots[i].ID=Items[i].ID;
						// The count label is written only above 1; a single item clears it.
						if(Items[i].Cantidad>1)
						{
							slots[i].Objeto.transform.GetChild(0).gameObject.GetComponent<Text>().text=Items[i].Cantidad.ToString();
						}
						else
						{
							slots[i].Objeto.transform.GetChild(0).gameObject.GetComponent<Text>().text=string.Empty;
						}
					}
					else
					{
						if(ObjetosDrop.activeSelf==false)
						{
							ObjetosDrop.SetActive(true);
						}
						IJ.AgregarObjeto(Items[i].ID,0,189007);
						slots[i].gameObject.SetActive(true);
						slots[i].Tipo=tipos.DBItem;
						slots[i].ID=Items[i].ID;
					}
				}
			}
		}
	}
}
