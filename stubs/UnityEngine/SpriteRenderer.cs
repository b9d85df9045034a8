// Stand-in for Unity's SpriteRenderer: holds the sprite and tint; nothing is drawn here.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
