// Stands in for TextMesh Pro's text info, links and TMP_TextUtilities. The links come from the <link="id">...</link>
// tags in the text, in order; with no laid-out glyphs and no pointer, FindIntersectingLink finds none (-1).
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
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) => -1;
    }
}
