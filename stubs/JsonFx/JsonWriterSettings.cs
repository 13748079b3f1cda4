// Stand-in for JsonFx.Json (no registry serves it): writer settings.
namespace JsonFx.Json
{
    public class JsonWriterSettings
    {
        public bool PrettyPrint { get; set; }
    }
}
