// Stands in for TextMesh Pro's TMP_Text and TextMeshProUGUI: hold the text (null becomes "") and its settings;
// preferred sizes are estimated from the characters and lines, rich-text tags left out.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        private static readonly Regex Tags = new Regex("<[^>]*>");
        private string m_text = "";

        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public float fontSize { get; set; } = 36;
        public float fontSizeMax { get; set; } = 72;
        public bool richText { get; set; } = true;
        public TMP_TextInfo textInfo => new TMP_TextInfo(text);

        public Vector2 GetPreferredValues() => GetPreferredValues(text);

        public Vector2 GetPreferredValues(string text)
        {
            string[] lines = (richText ? Tags.Replace(text ?? "", "") : text ?? "").Split('\n');
            return new Vector2(lines.Max(l => l.Length) * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
