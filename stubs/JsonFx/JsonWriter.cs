// Stand-in for JsonFx.Json (no registry serves it): writes objects as JSON through Newtonsoft.Json.
using System.Text;
using Newtonsoft.Json;

namespace JsonFx.Json
{
    /// <summary>
    /// Serializes through Newtonsoft.Json with JsonFxContract.Settings; of the writer settings only
    /// PrettyPrint is read.
    /// </summary>
    public class JsonWriter
    {
        private readonly StringBuilder _output;
        private readonly JsonWriterSettings _settings;

        public JsonWriter(StringBuilder output, JsonWriterSettings settings)
        {
            _output = output;
            _settings = settings;
        }

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, JsonFxContract.Settings);
        }

        public void Write(object value)
        {
            var formatting = _settings != null && _settings.PrettyPrint ? Formatting.Indented : Formatting.None;
            _output.Append(JsonConvert.SerializeObject(value, formatting, JsonFxContract.Settings));
        }
    }
}
