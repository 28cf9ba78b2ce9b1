// Stands in for Unity's UI Selectable: the base of controls, with interactable and Select (which hands the control OnSelect).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler
    {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() => interactable;
        public virtual void Select() { if (IsActive()) OnSelect(new BaseEventData(EventSystem.current)); }
        public virtual void OnSelect(BaseEventData eventData) { }
    }
}
