// Stand-in for Unity's Random: int max exclusive, float max inclusive; seeded from JUEGO_SEMILLA when set.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = Nuevo();

        static System.Random Nuevo()
        {
            int s;
            return int.TryParse(Environment.GetEnvironmentVariable("JUEGO_SEMILLA"), out s) ? new System.Random(s) : new System.Random();
        }

        internal static void Reiniciar() { rng = Nuevo(); }

        public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }
        public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (max - min) * value; }
    }
}
