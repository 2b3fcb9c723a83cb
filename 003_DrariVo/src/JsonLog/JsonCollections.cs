using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonLog
{
    /// <summary>
    /// Reads and writes the malware scan's JSON log as plain collections: an array is an
    /// ArrayList, an object a Hashtable, a value its string, number or boolean.
    /// </summary>
    public static class JsonCollections
    {
        /// <summary>The parsed JSON text; null when the text is empty.</summary>
        public static object Parse(string json)
        {
            return string.IsNullOrWhiteSpace(json) ? null : ToCollections(JToken.Parse(json));
        }

        /// <summary>The JSON text of a value built from ArrayList, Hashtable and plain values.</summary>
        public static object Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        private static object ToCollections(JToken token)
        {
            if (token is JArray array)
            {
                ArrayList list = new ArrayList();
                foreach (JToken item in array)
                {
                    list.Add(ToCollections(item));
                }
                return list;
            }
            if (token is JObject obj)
            {
                Hashtable table = new Hashtable();
                foreach (JProperty property in obj.Properties())
                {
                    table[property.Name] = ToCollections(property.Value);
                }
                return table;
            }
            return ((JValue)token).Value;
        }
    }
}
