/*
 * Deserializes JSON into a requested type and falls back to a lenient reader when the ordinary
 * call throws.
 */
using System.IO;
using Newtonsoft.Json;

namespace ARM
{
    public static class JsonFixer
    {
        public static T DeserializeSafe<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                // fallback — читаем только первый JSON-объект
                using (var reader = new JsonTextReader(new StringReader(json)))
                {
                    // This lets concatenated JSON values be read one at a time, so only the first
                    // is deserialized and the rest is ignored.
                    reader.SupportMultipleContent = true;
                    var serializer = new JsonSerializer();
                    // Any exception thrown here reaches the caller.
                    return serializer.Deserialize<T>(reader);
                }
            }
        }
    }
}
