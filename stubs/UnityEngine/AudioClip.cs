// Stand-in for Unity's AudioClip: a sound asset; only its length is kept, as nothing is heard here.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
