// Stand-in for Unity's legacy Animation: nothing is animated here; a clip the scene supplies (AgregarClip) applies its end
// state when played, as the level buttons' stars do ("MiniStar" lights the star).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, Action<Animation>> clips = new Dictionary<string, Action<Animation>>();

        public void AgregarClip(string nombre, Action<Animation> aplicar) { clips[nombre] = aplicar; }

        public void Play(string animation)
        {
            Action<Animation> aplicar;
            if (clips.TryGetValue(animation, out aplicar)) aplicar(this);
        }
    }
}
