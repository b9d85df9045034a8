// Stand-in for Unity's Animator: keeps its bool parameters. Nothing is animated, except that the host may
// attach a simple clip (the scene's asset): when a bool parameter is set to a given value, the clip puts
// the animated property at its target value (e.g. the freeze screen's image fill).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public class Clip
        {
            public string parametro;
            public bool valor;
            public Action<Animator> aplicar;
        }

        // Public so a clone keeps them, as clones share the controller asset in Unity.
        public List<Clip> Clips = new List<Clip>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void AgregarClip(string parametro, bool valor, Action<Animator> aplicar)
        {
            Clips.Add(new Clip { parametro = parametro, valor = valor, aplicar = aplicar });
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            foreach (Clip c in Clips)
                if (c.parametro == name && c.valor == value)
                    c.aplicar(this);
        }

        public bool GetBool(string name)
        {
            bool v;
            return bools.TryGetValue(name, out v) && v;
        }
    }
}
