// Stand-in for Unity's GameObject (engine host): components, active state, lookup by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal bool activo = true, prefab, persistente;
        internal readonly List<Component> componentes = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object carries a RectTransform, so UI code finds one wherever it looks.
            transform = new RectTransform { gameObject = this };
            componentes.Add(transform);
            Anfitrion.objetos.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activo; } }
        public bool activeInHierarchy { get { return activo && (transform.padre is null || transform.padre.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activo == value) return;
            bool antes = Anfitrion.Vivo(this);
            activo = value;
            Anfitrion.Cambio(this, antes);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in componentes) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Self first, then the children depth first; active objects only.
        public T GetComponentInChildren<T>() { return (T)(object)EnHijos(typeof(T)); }
        Component EnHijos(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(type);
            foreach (Transform h in transform.hijos) if (c is null) c = h.gameObject.EnHijos(type);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)Agregar(typeof(T), true); }
        public Component AddComponent(Type componentType) { return Agregar(componentType, true); }
        internal Component Agregar(Type t, bool vida)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return transform;
            Component c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            componentes.Add(c);
            if (vida && c is MonoBehaviour m) Anfitrion.Encender(m);
            return c;
        }

        // Active objects only, by name (or by path from a root, "A/B/C").
        public static GameObject Find(string name) { return Anfitrion.Buscar(name); }
    }
}
