using System;

/// <summary>
/// One shop (or factory) entry: what is sold (ID, Cantidad) and for what (Precio in Moneda).
/// Real-money articles also carry the store's product id and its purchase kind.
/// </summary>
[Serializable]
public class Articulo
{
	public int ID = -1;
	public int Cantidad;
	public float Precio;
	public tipodecompra TipoDeCompra;
	public TipoMoneda Moneda;
	public string IdProducto;
	public TipoCompraDineroReal TipoDineroReal;

	public Articulo()
	{
	}

	public Articulo(Articulo o)
	{
		ID = o.ID;
		Cantidad = o.Cantidad;
		Precio = o.Precio;
		TipoDeCompra = o.TipoDeCompra;
		Moneda = o.Moneda;
		IdProducto = o.IdProducto;
		TipoDineroReal = o.TipoDineroReal;
	}

	/// <summary>A recipe as a factory entry: its result, amount and cost in gold.</summary>
	public Articulo(Receta r)
	{
		ID = r.ID;
		Cantidad = r.Cantidad;
		Precio = r.Costo;
		TipoDeCompra = tipodecompra.Objeto;
		Moneda = TipoMoneda.Dinero;
	}
}
