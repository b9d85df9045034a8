// Stand-in for Unity's TextMesh: holds the 3D text and its colour; nothing is drawn here.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}
