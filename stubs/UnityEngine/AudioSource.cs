// Stand-in for Unity's AudioSource: keeps its settings; playing makes no sound here.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public void Play() { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }
}
