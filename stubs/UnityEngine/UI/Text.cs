// Stand-in for Unity UI's Text: holds the text and how it is shown; the host's "ver" prints it in place of drawing.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }
}
