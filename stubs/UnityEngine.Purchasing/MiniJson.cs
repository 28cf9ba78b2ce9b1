// Stands in for Unity IAP's MiniJson: JsonDecode gives Dictionary<string, object>, List<object>,
// string, long, double, bool or null (read with Newtonsoft.Json); null for text that is not JSON.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public static class MiniJson
    {
        public static object JsonDecode(string json)
        {
            if (json == null) return null;
            var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
            try { return Convert(JToken.ReadFrom(reader)); }
            catch (JsonException) { return null; }
        }

        static object Convert(JToken t)
        {
            switch (t)
            {
                case JObject o: return o.Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JArray a: return a.Select(Convert).ToList();
                case JValue v: return v.Value;
                default: return null;
            }
        }
    }
}
