// Stand-in for Unity's SceneManagement: scenes are built by the builders the host registered (Anfitrion).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Anfitrion.NumeroEscenas; } }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Anfitrion.escena }; }
        // At the end of the frame: every root not kept by DontDestroyOnLoad goes, then scene i is built.
        public static void LoadScene(int sceneBuildIndex) { Anfitrion.escenaPendiente = sceneBuildIndex; }
    }
}
