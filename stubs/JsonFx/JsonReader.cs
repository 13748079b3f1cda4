// Stand-in for JsonFx.Json (no registry serves it): reads JSON through Newtonsoft.Json, untyped
// values as JsonFx gives them (Dictionary<string, object>, object[], int or long, double).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            if (typeof(T) == typeof(object))
                return (T) Untyped(JToken.Parse(value));
            return JsonConvert.DeserializeObject<T>(value, JsonFxContract.Settings);
        }

        /// <summary>
        /// As JsonFx does, an array whose items are all of one type comes as an array of that type
        /// (Dictionary&lt;string, object&gt;[], string[]...).
        /// </summary>
        private static object TypedArray(object[] items)
        {
            var type = items.Length > 0 && items[0] != null ? items[0].GetType() : null;
            if (type == null || items.Any(item => item == null || item.GetType() != type))
                return items;
            var typed = System.Array.CreateInstance(type, items.Length);
            System.Array.Copy(items, typed, items.Length);
            return typed;
        }

        internal static object Untyped(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject) token).Properties().ToDictionary(p => p.Name, p => Untyped(p.Value));
                case JTokenType.Array:
                    return TypedArray(token.Select(Untyped).ToArray());
                case JTokenType.Integer:
                    var number = token.Value<long>();
                    return number >= int.MinValue && number <= int.MaxValue ? (object) (int) number : number;
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue) token).Value;
            }
        }
    }
}
