// Stands in for Unity's UI layout components (LayoutElement, the layout groups, CanvasScaler) as plain holders
// of their values, and LayoutRebuilder, whose rebuilds do nothing here (nothing is laid out).
namespace UnityEngine.UI
{
    public class LayoutElement : EventSystems.UIBehaviour
    {
        public float minWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
    }

    public abstract class LayoutGroup : EventSystems.UIBehaviour
    {
        private RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class CanvasScaler : EventSystems.UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
