// Stand-in for Unity's Component, Behaviour and MonoBehaviour (engine host); the lifecycle itself runs in Anfitrion.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool habilitado = true;

        public bool enabled
        {
            get { return habilitado; }
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                MonoBehaviour m = this as MonoBehaviour;
                if (m is null) return;
                if (value) Anfitrion.Encender(m); else m.activado = false;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // despierto: Awake ran; activado: OnEnable ran since it last became active and enabled; iniciado: Start ran.
        internal bool despierto, activado, iniciado;
        internal System.Reflection.MethodInfo update;

        public Coroutine StartCoroutine(IEnumerator routine) { return Anfitrion.Empezar(this, routine); }
        // As in Unity, only the coroutine started with this same enumerator stops.
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Anfitrion.rutinas) if (ReferenceEquals(c.dueno, this) && ReferenceEquals(c.rutina, routine)) c.terminada = true;
        }
        // Calls the method (any access level) after time scaled seconds, if this behaviour still exists.
        public void Invoke(string methodName, float time) { Anfitrion.Invocar(this, methodName, time); }
    }
}
