// Stands in for TextMesh Pro's TMP_InputField: setting text invokes onValueChanged when it changes and shows it in the
// text component (the placeholder shows while it is empty); Select invokes onSelect. The text component and
// placeholder are children made when first asked for. The host submits as Unity does: onEndEdit, then onSubmit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        private string m_Text = "";
        private TMP_Text m_TextComponent;
        private Graphic m_Placeholder;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
        public SelectionEvent onSelect { get; set; } = new SelectionEvent();

        public string text
        {
            get => m_Text;
            set
            {
                value ??= "";
                if (value == m_Text) return;
                m_Text = value;
                textComponent.text = value;
                placeholder.enabled = value.Length == 0;
                onValueChanged.Invoke(value);
            }
        }

        public TMP_Text textComponent { get => m_TextComponent ??= Child("Text"); set => m_TextComponent = value; }
        public Graphic placeholder { get => m_Placeholder ??= Child("Placeholder"); set => m_Placeholder = value; }

        private TextMeshProUGUI Child(string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(transform, false);
            return go.AddComponent<TextMeshProUGUI>();
        }

        public override void OnSelect(BaseEventData eventData) => onSelect.Invoke(text);
    }
}
