// Stand-in for Unity's Object (engine host): name, "destroyed means null", Instantiate (a clone of a GameObject
// tree made the way Unity's serializer copies it), Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // A non-public field that Instantiate copies, as Unity serializes it.
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string nombre;
        internal bool destruido;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : nombre; }
            set { if (this is Component c) c.gameObject.name = value; else nombre = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xn = x is null || x.destruido, yn = y is null || y.destruido;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is null ? destruido : ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        // Takes effect at the end of the frame, or t scaled seconds later.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!(obj is null)) Anfitrion.Destruir(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (!(t.padre is null)) t = t.padre;
            t.gameObject.persistente = true;
        }

        // Clones the whole tree with all components. Public and [SerializeField] fields are copied (private ones keep
        // the fresh instance's values); references into the cloned tree are re-pointed to the clone, also inside
        // arrays, List<T> and [Serializable] class instances (which are deep-copied).
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject raiz = original as GameObject ?? (original as Component)?.gameObject;
            if (raiz is null) return (T)original.MemberwiseClone();
            var mapa = new Dictionary<Object, Object>();
            GameObject copia = Clonar(raiz, null, mapa);
            foreach (KeyValuePair<Object, Object> p in mapa)
                if (p.Key is Component c)
                    foreach (FieldInfo f in Campos(c.GetType())) f.SetValue(p.Value, Copiar(f.GetValue(c), mapa, 0));
            copia.name = raiz.name + "(Clone)";
            copia.transform.localPosition = raiz.transform.position;
            Anfitrion.Creado(copia);
            return (T)mapa[original];
        }

        static GameObject Clonar(GameObject o, Transform padre, Dictionary<Object, Object> mapa)
        {
            GameObject g = new GameObject(o.name);
            g.activo = o.activo;
            mapa[o] = g;
            if (!(padre is null)) { g.transform.padre = padre; padre.hijos.Add(g.transform); }
            foreach (Component c in o.componentes) mapa[c] = c is Transform ? g.transform : g.Agregar(c.GetType(), false);
            foreach (Transform h in o.transform.hijos) Clonar(h.gameObject, g.transform, mapa);
            return g;
        }

        static readonly Dictionary<Type, List<FieldInfo>> campos = new Dictionary<Type, List<FieldInfo>>();
        static List<FieldInfo> Campos(Type t)
        {
            List<FieldInfo> l;
            if (campos.TryGetValue(t, out l)) return l;
            l = new List<FieldInfo>();
            for (Type b = t; b != null; b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) l.Add(f);
            return campos[t] = l;
        }

        static object Copiar(object v, Dictionary<Object, Object> mapa, int prof)
        {
            Object c;
            if (v is Object o) return mapa.TryGetValue(o, out c) ? c : o;
            if (v is null || v is string || prof > 10) return v; // Unity's serializer stops at depth 10 too
            Type t = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Copiar(a.GetValue(i), mapa, prof + 1), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) n.Add(Copiar(e, mapa, prof + 1));
                return n;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.FullName.StartsWith("System."))
            {
                object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in Campos(t)) f.SetValue(n, Copiar(f.GetValue(v), mapa, prof + 1));
                return n;
            }
            return v;
        }
    }
}
