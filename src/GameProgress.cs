using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// The save state: level results, profile, currencies, lives and the inventory strings that
/// Inventario writes. Methods taking a key act only for 189007. ConvertirAString/CargarDesdeString
/// use JSON, which escapes every character the inventory strings may hold ('#', '&amp;', dates...).
/// </summary>
[Serializable]
public class GameProgress
{
	/// <summary>Index 0 (totals) plus one entry per level.</summary>
	public const int Niveles = 101;
	const int Clave = 189007;
	static readonly JsonSerializerOptions Opciones = new JsonSerializerOptions { IncludeFields = true };

	public LevelProgress[] Progress = NuevoProgreso();
	/// <summary>Set when data was loaded and the inventory has to read it back (runtime only).</summary>
	[JsonIgnore] public bool Cargo;
	public string Nombre = string.Empty;
	/// <summary>The level reached: the highest level with stars (0 before any).</summary>
	[JsonIgnore]
	public int Nivel
	{
		get
		{
			int n = Progress.Length - 1;
			while (n > 0 && Progress[n].Stars == 0)
			{
				n--;
			}
			return n;
		}
	}
	public bool VidasIlimitadas;
	public int Compras;
	public int Fabricados;
	[JsonInclude] public bool Pve { get; private set; }
	[JsonInclude] public int Foto { get; private set; } = -1;
	[JsonInclude] public int Dinero { get; private set; }
	[JsonInclude] public int AmeshaCoin { get; private set; }
	[JsonInclude] public int Vidas { get; private set; } = 10;
	[JsonInclude] public string Cantidad { get; private set; }
	[JsonInclude] public string Herramientas { get; private set; }
	[JsonInclude] public string Consumibles { get; private set; }
	[JsonInclude] public string Materiales { get; private set; }
	[JsonInclude] public string Asignados { get; private set; }
	[JsonInclude] public string Equipados { get; private set; }
	[JsonInclude] public string Correos { get; private set; }
	[JsonInclude] public string Premios { get; private set; }
	[JsonInclude] public string UltimaVida { get; private set; }

	static LevelProgress[] NuevoProgreso()
	{
		LevelProgress[] p = new LevelProgress[Niveles];
		for (int i = 0; i < p.Length; i++)
		{
			p[i] = new LevelProgress();
		}
		return p;
	}

	public LevelProgress GetLevelProgress(int i)
	{
		return Progress[i];
	}

	/// <summary>
	/// Keeps the best score and the best stars of level i; for a level, index 0 is then recomputed
	/// as the totals of every level.
	/// </summary>
	public void SetLevelProgress(int i, int score, int stars)
	{
		Progress[i].Score = Math.Max(Progress[i].Score, score);
		Progress[i].Stars = Math.Max(Progress[i].Stars, stars);
		if (i == 0)
		{
			return;
		}
		int estrellas = 0, puntos = 0;
		for (int n = 1; n < Progress.Length; n++)
		{
			estrellas += Progress[n].Stars;
			puntos += Progress[n].Score;
		}
		Progress[0].Stars = estrellas;
		Progress[0].Score = puntos;
	}

	public void ActivarPve(int clave, bool valor)
	{
		if (clave == Clave)
		{
			Pve = valor;
		}
	}

	public void AsignarAvatar(int foto)
	{
		Foto = foto;
	}

	public void CambiarDinero(int n, int clave)
	{
		if (clave == Clave)
		{
			Dinero += n;
		}
	}

	public void CambiarAmeShaCoins(int n, int clave)
	{
		if (clave == Clave)
		{
			AmeshaCoin += n;
		}
	}

	/// <summary>Adds n lives (n may be negative); never below 0.</summary>
	public void CambiarVidas(int n)
	{
		Vidas = Math.Max(0, Vidas + n);
	}

	public void ActualizarStrings(string cantidad, string herramientas, string consumibles, string materiales, string asignados, string equipados, string correos, string premios, string ultimaVida)
	{
		Cantidad = cantidad;
		Herramientas = herramientas;
		Consumibles = consumibles;
		Materiales = materiales;
		Asignados = asignados;
		Equipados = equipados;
		Correos = correos;
		Premios = premios;
		UltimaVida = ultimaVida;
	}

	public string ConvertirAString()
	{
		return JsonSerializer.Serialize(this, Opciones);
	}

	/// <summary>Replaces every saved field with the ones in d and sets Cargo.</summary>
	public void CargarDesdeString(string d)
	{
		GameProgress g = JsonSerializer.Deserialize<GameProgress>(d, Opciones);
		foreach (FieldInfo f in typeof(GameProgress).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			f.SetValue(this, f.GetValue(g));
		}
		Cargo = true;
	}
}
