// The start: does the engine host's part. Registers the scene builders, loads scene 0, and runs the commands
// read one a line from standard input or from the file named as the argument (settings: see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Programa
{
	/// <summary>Scene 0 is the map; scenes 1..N are the levels of datos/niveles.json.</summary>
	public static void Registrar()
	{
		int niveles = Datos.Leer("niveles.json").GetArrayLength();
		Anfitrion.NumeroEscenas = 1 + niveles;
		Anfitrion.RegistrarEscena(0, Escena0.Construir);
		for (int i = 1; i <= niveles; i++) { int n = i; Anfitrion.RegistrarEscena(i, () => EscenaNivel.Construir(n)); }
	}

	public static void Main(string[] args)
	{
		Registrar();
		Anfitrion.CargarEscena(0);
		Anfitrion.Frame();
		TextReader entrada = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string linea;
		while (!Anfitrion.Terminado && (linea = entrada.ReadLine()) != null && Ordenes.Ejecutar(linea)) { }
	}
}

/// <summary>The commands: what a player's taps become. Each runs at least one frame after it.</summary>
public static class Ordenes
{
	/// <summary>Runs one command line; false for "salir".</summary>
	public static bool Ejecutar(string linea)
	{
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return true;
		if (p[0] == "salir") return false;
		try
		{
			switch (p[0])
			{
				case "pulsar": Pulsar(Objeto(p[1]), p[2], p.Length > 3 ? p[3] : null); break;
				case "arrastrar": Arrastrar(Objeto(p[1]), Objeto(p[2])); break;
				case "tocar": if (p.Length == 2) Anfitrion.Tocar(Objeto(p[1])); else Tocar(int.Parse(p[1]), int.Parse(p[2])); break;
				case "tecla": Anfitrion.PulsarTecla((KeyCode)Enum.Parse(typeof(KeyCode), p[1])); break;
				case "valor": Valor(Objeto(p[1]), p[2]); break;
				case "ver": Console.Write(Ver(p.Length > 1 ? new List<GameObject> { Objeto(p[1]) } : Anfitrion.Raices, 0)); break;
				case "tablero": Console.Write(JMFUtils.gm != null ? JMFUtils.gm.Tablero() : "no board\n"); break;
				case "esperar":
					float s = float.Parse(p[1], CultureInfo.InvariantCulture);
					if (s >= Anfitrion.Paso) { Anfitrion.Esperar(s); return true; }
					break;
				default: Console.WriteLine("unknown command: " + p[0]); break;
			}
		}
		catch (Exception e) { Error(e); }
		try { Anfitrion.Frame(); }
		catch (Exception e) { Error(e); }
		return true;
	}

	static void Error(Exception e)
	{
		Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
	}

	/// <summary>
	/// An active object by name, or by path from a root or from any object ("Inventario/Mochila"); a clone
	/// answers to its prefab's name too, and a number picks the child at that index ("Tienda/Lista/2").
	/// </summary>
	public static GameObject Objeto(string nombre)
	{
		string[] partes = nombre.Split('/');
		GameObject g = Anfitrion.Buscar(nombre);
		if (g == null)
		{
			g = Anfitrion.Buscar(partes[0]) ?? Anfitrion.Buscar(partes[0] + "(Clone)");
			for (int i = 1; g != null && i < partes.Length; i++)
				g = int.TryParse(partes[i], out int n) && n < g.transform.childCount ? g.transform.GetChild(n).gameObject
					: Hijos(g).Find(h => h.activeSelf && (h.name == partes[i] || h.name == partes[i] + "(Clone)"));
		}
		if (g == null) throw new ArgumentException("no active object " + nombre);
		return g;
	}

	/// <summary>The components on g (the stand-in keeps them internal, so each component type is asked for).</summary>
	static IEnumerable<Component> Componentes(GameObject g)
	{
		foreach (Type t in typeof(Inventario).Assembly.GetTypes())
			if (typeof(Component).IsAssignableFrom(t) && g.GetComponent(t) is Component c && c.GetType() == t) yield return c;
	}

	/// <summary>
	/// What a button wired to that method does: calls it on the component of g that has it. "Tipo.Metodo"
	/// names the component when more than one has the method.
	/// </summary>
	static void Pulsar(GameObject g, string metodo, string arg)
	{
		string tipo = metodo.Contains('.') ? metodo.Split('.')[0] : null;
		metodo = metodo.Substring(metodo.IndexOf('.') + 1);
		List<KeyValuePair<Component, MethodInfo>> hallados = new List<KeyValuePair<Component, MethodInfo>>();
		foreach (Component c in Componentes(g))
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				if (m.Name == metodo && m.GetParameters().Length == (arg == null ? 0 : 1) && (tipo == null || tipo == c.GetType().Name))
					hallados.Add(new KeyValuePair<Component, MethodInfo>(c, m));
		if (hallados.Count != 1)
		{
			List<string> nombres = hallados.ConvertAll(h => h.Key.GetType().Name + "." + metodo);
			throw new ArgumentException(g.name + (hallados.Count == 0 ? " has no component with " + metodo : ": say which, " + string.Join(" or ", nombres)));
		}
		MethodInfo mi = hallados[0].Value;
		mi.Invoke(hallados[0].Key, arg == null ? null : new[] { Convertir(arg, mi.GetParameters()[0].ParameterType) });
	}

	static object Convertir(string s, Type t)
	{
		return t.IsEnum ? Enum.Parse(t, s) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	/// <summary>The object holding a T handler: g or its nearest parent, as Unity's event system looks it up.</summary>
	static GameObject Manejador<T>(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent)
			foreach (Component c in Componentes(t.gameObject))
				if (c is T) return t.gameObject;
		return null;
	}

	static void Arrastrar(GameObject origen, GameObject destino)
	{
		origen = Manejador<IBeginDragHandler>(origen) ?? origen;
		destino = Manejador<IDropHandler>(destino) ?? destino;
		PointerEventData d = new PointerEventData { pointerDrag = origen, position = origen.transform.position };
		foreach (Component c in Componentes(origen)) if (c is IBeginDragHandler h) h.OnBeginDrag(d);
		d.position = destino.transform.position;
		foreach (Component c in Componentes(origen)) if (c is IDragHandler h) h.OnDrag(d);
		foreach (Component c in Componentes(destino)) if (c is IDropHandler h) h.OnDrop(d);
		foreach (Component c in Componentes(origen)) if (c is IEndDragHandler h) h.OnEndDrag(d);
	}

	/// <summary>Touches the board panel at x,y (the PanelTracker with that arrayRef).</summary>
	static void Tocar(int x, int y)
	{
		GameObject g = Panel(Anfitrion.Raices, x, y);
		if (g == null) throw new ArgumentException("no board panel at " + x + "," + y);
		Anfitrion.Tocar(g);
	}

	static GameObject Panel(List<GameObject> objetos, int x, int y)
	{
		foreach (GameObject g in objetos)
		{
			if (!g.activeSelf) continue;
			PanelTracker p = g.GetComponent<PanelTracker>();
			if (p != null && p.arrayRef[0] == x && p.arrayRef[1] == y) return g;
			GameObject r = Panel(Hijos(g), x, y);
			if (r != null) return r;
		}
		return null;
	}

	static void Valor(GameObject g, string v)
	{
		if (g.GetComponent<Slider>() is Slider s) s.value = float.Parse(v, CultureInfo.InvariantCulture);
		else if (g.GetComponent<Toggle>() is Toggle t) t.isOn = bool.Parse(v);
		else throw new ArgumentException(g.name + " has no slider or toggle");
	}

	/// <summary>The stand-in for the screen: the active texts, under the names of the objects that lead to them.</summary>
	static string Ver(List<GameObject> objetos, int nivel)
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject g in objetos)
		{
			if (!g.activeSelf) continue;
			string texto = g.GetComponent<Text>() is Text t && t.enabled ? t.text : g.GetComponent<TextMesh>()?.text;
			string debajo = Ver(Hijos(g), nivel + 1);
			if (!string.IsNullOrEmpty(texto) || debajo != "")
				sb.Append(new string(' ', 2 * nivel) + g.name + (string.IsNullOrEmpty(texto) ? "" : ": " + texto.Replace("\n", " ")) + "\n");
			sb.Append(debajo);
		}
		return sb.ToString();
	}

	static List<GameObject> Hijos(GameObject g)
	{
		List<GameObject> l = new List<GameObject>();
		foreach (Transform h in g.transform) l.Add(h.gameObject);
		return l;
	}
}
