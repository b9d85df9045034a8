// Stand-in for Unity's legacy Animation: nothing is animated here, so playing a clip changes nothing.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public void Play(string animation) { }
    }
}
