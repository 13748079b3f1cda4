/*
 * Implements ISerializer by handing each call straight to JsonFx's static JsonWriter and
 * JsonReader.
 */
using JsonFx.Json;

namespace Elravan.Utils
{
    public class JsonSerializer : ISerializer
    {
        public string Serialize<T>(T data)
        {
            return JsonWriter.Serialize(data);
        }

        public T Deserialize<T>(string serializedData)
        {
            return JsonReader.Deserialize<T>(serializedData);
        }
    }
}
