// Stands in for UTNotifications' JSON node (src/UTNotifications/JSON.cs forwards to Parse): a
// small reader over Newtonsoft.Json; a missing key or index gives null.
using Newtonsoft.Json.Linq;

namespace UTNotifications
{
    public class JSONNode
    {
        readonly JToken token;
        JSONNode(JToken token) { this.token = token; }

        public static JSONNode Parse(string aJSON) => new JSONNode(JToken.Parse(aJSON));

        public JSONNode this[string key] => token is JObject o && o[key] != null ? new JSONNode(o[key]) : null;
        public JSONNode this[int index] => token is JArray a && index >= 0 && index < a.Count ? new JSONNode(a[index]) : null;
        public string Value => token is JValue v ? v.Value?.ToString() : token.ToString();
    }
}
