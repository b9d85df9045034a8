// Stand-in for Unity's PlayerPrefs: kept in PlayerPrefs.txt under Application.persistentDataPath (one
// "type<TAB>key<TAB>value" a line), written on each change, read when first used or when the data folder changes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> datos;
        static string archivo;

        static Dictionary<string, object> Datos()
        {
            string a = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (datos != null && a == archivo) return datos;
            archivo = a;
            datos = new Dictionary<string, object>();
            if (File.Exists(a))
                foreach (string linea in File.ReadAllLines(a))
                {
                    string[] p = linea.Split('\t');
                    if (p.Length != 3) continue;
                    string v = Des(p[2]);
                    datos[Des(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
            return datos;
        }

        internal static void Olvidar() { datos = null; }

        /// <summary>
        /// Each Set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Poner(string key, object value) { Datos()[key] = value; Save(); }

        public static int GetInt(string key) { object v; return Datos().TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return Datos().TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return Datos().TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { Poner(key, value); }
        public static void SetFloat(string key, float value) { Poner(key, value); }
        public static void SetString(string key, string value) { Poner(key, value); }

        public static void Save()
        {
            var lineas = new List<string>();
            foreach (KeyValuePair<string, object> p in Datos())
                lineas.Add((p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Esc(p.Key) + "\t" + Esc(System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(archivo, lineas);
        }

        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Des(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
                b.Append(c);
            }
            return b.ToString();
        }
    }
}
