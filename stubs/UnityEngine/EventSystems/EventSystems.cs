// Stand-in for Unity's EventSystems drag and drop: the pointer data and the handler interfaces the host calls.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        // The object being dragged (set by the host for the whole drag).
        public GameObject pointerDrag;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
