// Stand-in for Unity's Mathf: the maths helpers the scripts call.
namespace UnityEngine
{
    public static class Mathf
    {
        // Unity clamps t to 0..1.
        public static float Lerp(float a, float b, float t)
        {
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            return a + (b - a) * t;
        }
    }
}
