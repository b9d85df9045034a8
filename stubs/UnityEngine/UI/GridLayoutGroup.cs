// Stand-in for Unity UI's GridLayoutGroup: holds the grid's cell size, spacing and padding; nothing is laid out here.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();
    }
}
