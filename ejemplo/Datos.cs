// Reads datos/ (plain JSON) into the scene's component fields, the way a Unity scene file holds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static class Datos
{
	/// <summary>Prefabs of the scene being built, by name, for JSON fields of type GameObject.</summary>
	public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	/// <summary>The datos/ folder: the first one found going up from the program.</summary>
	public static string Carpeta
	{
		get
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "datos"))) return Path.Combine(d.FullName, "datos");
			throw new DirectoryNotFoundException("datos/");
		}
	}

	public static JsonElement Leer(string archivo)
	{
		return JsonDocument.Parse(File.ReadAllText(Path.Combine(Carpeta, archivo))).RootElement;
	}

	/// <summary>Sets the fields of o named in e; names o has not, and component references, are skipped.</summary>
	public static void Llenar(object o, JsonElement e)
	{
		foreach (JsonProperty p in e.EnumerateObject())
		{
			FieldInfo f = o.GetType().GetField(p.Name);
			if (f != null && !typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(o, Valor(f.FieldType, p.Value));
		}
	}

	/// <summary>
	/// A JSON value as type t: a plain string for a string[] serves all five languages, enums go by
	/// name, a string for a GameObject names a prefab, objects fill a new instance field by field.
	/// </summary>
	public static object Valor(Type t, JsonElement e)
	{
		if (t == typeof(string[]) && e.ValueKind == JsonValueKind.String) return new[] { e.GetString(), e.GetString(), e.GetString(), e.GetString(), e.GetString() };
		if (t.IsArray)
		{
			Array a = Array.CreateInstance(t.GetElementType(), e.GetArrayLength());
			for (int i = 0; i < a.Length; i++) a.SetValue(Valor(t.GetElementType(), e[i]), i);
			return a;
		}
		if (t.IsEnum) return Enum.Parse(t, e.GetString());
		if (t == typeof(GameObject)) return Prefabs[e.GetString()];
		if (e.ValueKind == JsonValueKind.Object)
		{
			object o = Activator.CreateInstance(t);
			Llenar(o, e);
			return o;
		}
		return e.Deserialize(t);
	}

	/// <summary>
	/// The item catalogue: each entry is one item, or N items in a row ("N"), where an array for a
	/// single-valued field gives each item its own value and "{n}" in a text becomes 1..N.
	/// </summary>
	public static List<Item> Objetos()
	{
		List<Item> db = new List<Item>();
		foreach (JsonElement e in Leer("objetos.json").EnumerateArray())
		{
			int n = e.TryGetProperty("N", out JsonElement v) ? v.GetInt32() : 1;
			for (int i = 0; i < n; i++)
			{
				Item it = new Item();
				foreach (JsonProperty p in e.EnumerateObject())
				{
					FieldInfo f = typeof(Item).GetField(p.Name);
					if (f == null) continue;
					JsonElement x = p.Value.ValueKind == JsonValueKind.Array && !f.FieldType.IsArray ? p.Value[i] : p.Value;
					object valor = Valor(f.FieldType, x);
					if (valor is string[] s) for (int k = 0; k < s.Length; k++) s[k] = s[k].Replace("{n}", (i + 1).ToString());
					f.SetValue(it, valor);
				}
				it.ID = db.Count;
				db.Add(it);
			}
		}
		return db;
	}

	/// <summary>
	/// What Unity's serializer leaves in a scene object's fields: serialized arrays, lists and
	/// [Serializable] class instances are never null.
	/// </summary>
	public static void Serializados(object o, int prof = 0)
	{
		if (prof > 4) return;
		for (Type b = o.GetType(); b != null && b != typeof(MonoBehaviour); b = b.BaseType)
			foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type t = f.FieldType;
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(o) != null) continue;
				if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.FullName.StartsWith("System.") && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object n = Activator.CreateInstance(t);
					Serializados(n, prof + 1);
					f.SetValue(o, n);
				}
			}
	}
}
