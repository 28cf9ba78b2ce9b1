// Stands in for Unity's event data: BaseEventData and the PointerEventData that a drag or click hands its handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 delta { get; set; }
        public GameObject pointerDrag { get; set; }
    }
}
