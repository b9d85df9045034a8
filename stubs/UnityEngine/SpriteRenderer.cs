// Stand-in for Unity's SpriteRenderer: holds the sprite; nothing is drawn here.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
