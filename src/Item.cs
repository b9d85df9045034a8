using System;

/// <summary>
/// One catalogue entry or inventory slot. ID -1 means an empty slot.
/// </summary>
[Serializable]
public class Item
{
	public int ID = -1;
	public string NombreInspector;
	public string[] Nombre;
	public string[] Descripcion;
	public tipos Tipo;
	public TipoPieza Pieza;
	public TipoUso Uso;
	public int Nivel;
	public int Calidad;
	public int Valor;
	public bool Acomular;
	public int Consumo;
	public int Movimientos;
	public int Tiempo;
	public float Gravedad;
	public int Energia;
	public int Recarga;
	public float Espera;

	public Item()
	{
	}

	/// <summary>Empty placeholder of a part kind, so an emptied equipped slot keeps its kind.</summary>
	public Item(TipoPieza pieza)
	{
		Tipo = tipos.Pieza;
		Pieza = pieza;
	}

	/// <summary>Copy; the name and description arrays are copied too.</summary>
	public Item(Item o)
	{
		ID = o.ID;
		NombreInspector = o.NombreInspector;
		Nombre = (string[])o.Nombre?.Clone();
		Descripcion = (string[])o.Descripcion?.Clone();
		Tipo = o.Tipo;
		Pieza = o.Pieza;
		Uso = o.Uso;
		Nivel = o.Nivel;
		Calidad = o.Calidad;
		Valor = o.Valor;
		Acomular = o.Acomular;
		Consumo = o.Consumo;
		Movimientos = o.Movimientos;
		Tiempo = o.Tiempo;
		Gravedad = o.Gravedad;
		Energia = o.Energia;
		Recarga = o.Recarga;
		Espera = o.Espera;
	}
}
