// Stand-in for Unity's CanvasGroup: holds whether the group takes pointer hits.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }
}
