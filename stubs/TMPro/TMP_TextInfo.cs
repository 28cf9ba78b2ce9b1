// Stands in for TextMesh Pro's text info, links and TMP_TextUtilities. The links come from the <link="id">...</link>
// tags in the text, in order. No glyphs are laid out: FindIntersectingLink takes the text as one line, one unit per
// character of its text (tags counted) from x = 0, and finds the link whose <link>...</link> span holds the pointer's x.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TMPro
{
    public struct TMP_LinkInfo
    {
        internal string id;
        public string GetLinkID() => id;
    }

    public class TMP_TextInfo
    {
        private static readonly Regex Links = new Regex("<link=[\"']?([^\"'>]*)[\"']?>");
        public TMP_LinkInfo[] linkInfo;

        public TMP_TextInfo(string text)
        {
            linkInfo = Links.Matches(text ?? "").Select(m => new TMP_LinkInfo { id = m.Groups[1].Value }).ToArray();
        }
    }

    public static class TMP_TextUtilities
    {
        private static readonly Regex Spans = new Regex("<link=.*?</link>", RegexOptions.Singleline);

        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            var spans = Spans.Matches(text.text ?? "");
            for (int i = 0; i < spans.Count; i++)
                if (position.x >= spans[i].Index && position.x < spans[i].Index + spans[i].Length) return i;
            return -1;
        }
    }
}
