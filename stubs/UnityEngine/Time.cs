// Stand-in for Unity's Time: simulated; each frame the host runs advances a fixed step (1/30 s) times timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal static double tiempo, inicioNivel;
        internal static int frame;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; } = Anfitrion.Paso;
        public static float timeSinceLevelLoad { get { return (float)(tiempo - inicioNivel); } }

        internal static void Reiniciar() { tiempo = inicioNivel = 0; frame = 0; timeScale = 1f; deltaTime = Anfitrion.Paso; }
    }
}
