using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace uHg
{
    /// <summary>
    /// Writes the malware scan's summary and results as JSON. A dictionary becomes an array of
    /// {"Key":…,"Value":…} entries, the form the scan log's reader expects.
    /// </summary>
    public static class rH8
    {
        public static string kHk(object value)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(value.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
