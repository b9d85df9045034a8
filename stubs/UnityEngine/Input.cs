// Stand-in for Unity's Input and KeyCode: a key is down during the frame after the host pressed it.
namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Anfitrion.teclas.Contains(key); }
    }
}
