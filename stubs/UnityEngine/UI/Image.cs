// Stand-in for Unity UI's Image: holds the sprite, tint and fill settings; nothing is drawn here.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public enum Type { Simple, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial360 }

        public Sprite sprite;
        public Color color = Color.white;
        public Type type = Type.Simple;
        public FillMethod fillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;

        // Kept within 0..1, as in Unity.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }
}
