// Stand-in for the Unity engine host (the part the ejemplo and the tests drive; Anfitrion = host): runs the frames
// (Awake/OnEnable/Start/Update by reflection, coroutines, Invoke, Destroy, scene loads) over simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Anfitrion
    {
        public const float Paso = 1f / 30f; // real seconds a frame

        class Pendiente { public Object o; public string metodo; public double hasta; }

        internal static readonly List<GameObject> objetos = new List<GameObject>(); // scene objects and prefabs, in creation order
        internal static readonly List<Coroutine> rutinas = new List<Coroutine>();
        static readonly List<Pendiente> invocaciones = new List<Pendiente>(), destrucciones = new List<Pendiente>();
        static readonly Dictionary<int, Action> escenas = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> teclasPendientes = new HashSet<KeyCode>();
        static bool construyendo;
        internal static int escena;
        internal static int? escenaPendiente;

        public static int NumeroEscenas { get; set; }
        public static bool Terminado { get; internal set; }

        public static void RegistrarEscena(int indice, Action construir) { escenas[indice] = construir; }

        // Loads now (SceneManager.LoadScene waits for the end of the frame).
        public static void CargarEscena(int indice) { Cargar(indice); }

        // The key is down during the next frame only.
        public static void PulsarTecla(KeyCode tecla) { teclasPendientes.Add(tecla); }

        // Sends OnMouseUpAsButton at once (not at the next frame) to the object's active, enabled behaviours.
        public static void Tocar(GameObject objeto)
        {
            if (!Vivo(objeto)) return;
            foreach (Component c in objeto.componentes.ToArray())
                if (c is MonoBehaviour m && Listo(m)) Llamar(m, "OnMouseUpAsButton");
        }

        // Makes a freshly built root a prefab asset: out of the scene, no lifecycle, never found, kept across loads.
        // Call it inside a scene builder (before the deferred Awake), or on objects whose Awake may already have run.
        public static GameObject Prefab(GameObject raiz)
        {
            bool antes = Vivo(raiz);
            if (!(raiz.transform.padre is null)) { raiz.transform.padre.hijos.Remove(raiz.transform); raiz.transform.padre = null; }
            raiz.prefab = true;
            Cambio(raiz, antes);
            return raiz;
        }

        public static List<GameObject> Raices { get { return objetos.FindAll(g => g.transform.padre is null && !g.prefab); } }

        // An active object by name, or by path from a root ("A/B/C").
        public static GameObject Buscar(string nombreORuta)
        {
            string[] partes = nombreORuta.Trim('/').Split('/');
            foreach (GameObject g in objetos)
                if (g.name == partes[0] && Vivo(g) && (partes.Length == 1 || g.transform.padre is null))
                {
                    GameObject r = Ruta(g.transform, partes, 1);
                    if (!(r is null)) return r;
                }
            return null;
        }

        static GameObject Ruta(Transform t, string[] partes, int i)
        {
            if (i == partes.Length) return Vivo(t.gameObject) ? t.gameObject : null;
            foreach (Transform h in t.hijos)
                if (h.gameObject.name == partes[i])
                {
                    GameObject r = Ruta(h, partes, i + 1);
                    if (!(r is null)) return r;
                }
            return null;
        }

        // Runs frames for segundos of real time (segundos * 30 frames, whatever timeScale is); stops if the game quit.
        public static void Esperar(float segundos)
        {
            int n = (int)Math.Round(segundos / Paso);
            for (int i = 0; i < n && !Terminado; i++) Frame();
        }

        public static void Frame()
        {
            Time.frame++;
            Time.deltaTime = Paso * Time.timeScale;
            Time.tiempo += Time.deltaTime;
            teclas.Clear();
            teclas.UnionWith(teclasPendientes);
            teclasPendientes.Clear();

            var lista = new List<MonoBehaviour>();
            foreach (GameObject g in objetos)
                if (Vivo(g)) foreach (Component c in g.componentes) if (c is MonoBehaviour m && m.activado && (!m.iniciado || m.update != null)) lista.Add(m);
            foreach (MonoBehaviour m in lista)
                if (!m.iniciado && Listo(m)) { m.iniciado = true; m.update = Metodo(m.GetType(), "Update"); Llamar(m, "Start"); }
            foreach (MonoBehaviour m in lista) if (m.iniciado && m.update != null && Listo(m)) Ejecutar(m, m.update);

            Rutinas(false);
            foreach (Pendiente p in Vencidos(invocaciones)) if (!p.o.destruido) Llamar((MonoBehaviour)p.o, p.metodo, true);
            Rutinas(true);
            foreach (Pendiente p in Vencidos(destrucciones)) Destruir(p.o);
            if (escenaPendiente.HasValue)
            {
                int i = escenaPendiente.Value;
                escenaPendiente = null;
                Cargar(i);
            }
            teclas.Clear();
        }

        // Drops every object, prefab, scene builder and pending work, time, keys, the PlayerPrefs cache and the quit flag.
        public static void Reiniciar()
        {
            foreach (GameObject g in objetos.ToArray()) Destruir(g);
            objetos.Clear(); rutinas.Clear(); invocaciones.Clear(); destrucciones.Clear(); escenas.Clear();
            teclas.Clear(); teclasPendientes.Clear();
            escenaPendiente = null; escena = 0; NumeroEscenas = 0; Terminado = false; construyendo = false;
            Time.Reiniciar(); PlayerPrefs.Olvidar(); Random.Reiniciar();
        }

        // ---- engine internals ----

        // Active in hierarchy, not destroyed and not part of a prefab: the objects the lifecycle runs on.
        internal static bool Vivo(GameObject g)
        {
            for (Transform t = g.transform; !(t is null); t = t.padre)
            {
                GameObject o = t.gameObject;
                if (o.destruido || !o.activo || o.prefab) return false;
            }
            return true;
        }

        static bool Listo(MonoBehaviour m) { return m.activado && !m.destruido && Vivo(m.gameObject); }

        // Awake (once) and OnEnable for a behaviour of a live object; deferred while a scene builder runs.
        internal static void Encender(MonoBehaviour m)
        {
            if (construyendo || m.destruido || !Vivo(m.gameObject)) return;
            if (!m.despierto) { m.despierto = true; Llamar(m, "Awake"); }
            if (m.enabled && !m.activado && !m.destruido && Vivo(m.gameObject)) { m.activado = true; Llamar(m, "OnEnable"); }
        }

        static void EncenderObjeto(GameObject g)
        {
            foreach (Component c in g.componentes.ToArray()) if (c is MonoBehaviour m) Encender(m);
        }

        static void EncenderArbol(GameObject g)
        {
            if (!Vivo(g)) return;
            EncenderObjeto(g);
            foreach (Transform h in g.transform.hijos.ToArray()) EncenderArbol(h.gameObject);
        }

        // After SetActive/SetParent/Prefab: wakes what became active, stops what became inactive (and its coroutines).
        internal static void Cambio(GameObject g, bool antes)
        {
            bool ahora = Vivo(g);
            if (ahora && !antes && !construyendo) EncenderArbol(g);
            if (!antes || ahora) return;
            Apagar(g);
            foreach (Coroutine c in rutinas) if (!Vivo(c.dueno.gameObject)) c.terminada = true;
        }

        static void Apagar(GameObject g)
        {
            foreach (Component c in g.componentes) if (c is MonoBehaviour m) m.activado = false;
            foreach (Transform h in g.transform.hijos) Apagar(h.gameObject);
        }

        internal static void Creado(GameObject g) { if (!construyendo) EncenderArbol(g); }

        internal static void Destruir(Object o, float t) { destrucciones.Add(new Pendiente { o = o, hasta = Time.tiempo + t }); }

        static void Destruir(Object o)
        {
            if (o.destruido || o is Transform) return;
            o.destruido = true;
            if (o is Component c) c.gameObject.componentes.Remove(c);
            if (!(o is GameObject g)) return;
            foreach (Transform h in g.transform.hijos.ToArray()) Destruir(h.gameObject);
            foreach (Component k in g.componentes) k.destruido = true;
            if (!(g.transform.padre is null)) g.transform.padre.hijos.Remove(g.transform);
            g.transform.padre = null;
            objetos.Remove(g);
        }

        internal static void Invocar(MonoBehaviour m, string metodo, float t)
        {
            invocaciones.Add(new Pendiente { o = m, metodo = metodo, hasta = Time.tiempo + t });
        }

        static List<Pendiente> Vencidos(List<Pendiente> l)
        {
            List<Pendiente> v = l.FindAll(p => p.hasta <= Time.tiempo);
            l.RemoveAll(p => p.hasta <= Time.tiempo);
            return v;
        }

        // Scene load: every root not kept by DontDestroyOnLoad goes; the builder runs with Awake/OnEnable deferred,
        // then they run for every live object in creation order. Start comes before the first Update.
        static void Cargar(int indice)
        {
            Action construir;
            if (!escenas.TryGetValue(indice, out construir)) { Debug.LogError("Scene with build index " + indice + " couldn't be loaded"); return; }
            foreach (GameObject r in Raices) if (!r.persistente) Destruir(r);
            escena = indice;
            Time.inicioNivel = Time.tiempo;
            construyendo = true;
            try { construir(); }
            finally { construyendo = false; }
            foreach (GameObject g in objetos.ToArray()) if (Vivo(g)) EncenderObjeto(g);
        }

        internal static Coroutine Empezar(MonoBehaviour m, IEnumerator e)
        {
            if (m.destruido || !Vivo(m.gameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { dueno = m, rutina = e };
            rutinas.Add(c);
            Seguir(c);
            return c;
        }

        static bool Muerta(Coroutine c) { return c.terminada || c.dueno.destruido || !Vivo(c.dueno.gameObject); }

        // Normal pass (after Update): null, WaitForSeconds, nested coroutines; end pass: WaitForEndOfFrame.
        static void Rutinas(bool fin)
        {
            foreach (Coroutine c in rutinas.ToArray())
            {
                if (Muerta(c)) { c.terminada = true; continue; }
                object e = c.espera;
                if (fin ? e is WaitForEndOfFrame
                        : !(e is WaitForEndOfFrame) && c.frame < Time.frame && (e is WaitForSeconds ? Time.tiempo >= c.hasta : !(e is Coroutine h) || h.terminada))
                    Seguir(c);
            }
            rutinas.RemoveAll(c => c.terminada);
        }

        static void Seguir(Coroutine c)
        {
            c.frame = Time.frame;
            c.espera = null;
            bool sigue = false;
            try { sigue = c.rutina.MoveNext(); }
            catch (Exception ex) { Debug.LogError(ex); }
            if (!sigue)
            {
                c.terminada = true;
                foreach (Coroutine p in rutinas.ToArray()) if (p.espera == c && !Muerta(p)) Seguir(p); // a waiting parent goes on at once
                return;
            }
            object y = c.rutina.Current;
            if (y is IEnumerator anidada) y = c.dueno.StartCoroutine(anidada);
            if (y is WaitForSeconds w) c.hasta = Time.tiempo + w.segundos;
            c.espera = y;
        }

        // Calls a parameterless method of any access level declared on the type or a base type; an exception is
        // printed (with its stack) and the frame goes on, as in Unity.
        static void Llamar(MonoBehaviour m, string nombre, bool avisar = false)
        {
            MethodInfo mi = Metodo(m.GetType(), nombre);
            if (mi == null)
            {
                if (avisar) Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + nombre + " couldn't be called.");
                return;
            }
            Ejecutar(m, mi);
        }

        static void Ejecutar(MonoBehaviour m, MethodInfo mi)
        {
            try { mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception ex) { Debug.LogError(ex); }
        }

        static MethodInfo Metodo(Type t, string nombre)
        {
            var k = (t, nombre);
            MethodInfo mi;
            if (metodos.TryGetValue(k, out mi)) return mi;
            for (Type b = t; mi == null && b != null; b = b.BaseType)
                mi = b.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return metodos[k] = mi;
        }
    }
}
