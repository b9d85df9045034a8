// Stand-in for Unity's Rect: a plain rectangle; only its size is kept.
namespace UnityEngine
{
    public struct Rect
    {
        public float width, height;

        public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
    }
}
