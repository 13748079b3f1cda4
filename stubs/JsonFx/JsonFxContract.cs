// Stand-in for JsonFx.Json (no registry serves it): JsonFx's rules on Newtonsoft.Json's contracts:
// [JsonName] and [JsonIgnore], public fields and properties (readonly fields and private setters
// written too), enums by name, untyped values as JsonFx gives them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
    /// <summary>
    /// Settings bundles the resolver with converters for enums by name and for untyped targets,
    /// which JsonReader.Untyped builds from the token. CreateProperty honours [JsonIgnore] and
    /// [JsonName] and marks readonly fields and properties with any setter as writable.
    /// </summary>
    internal class JsonFxContract : DefaultContractResolver
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new JsonFxContract(),
            Converters = { new StringEnumConverter(), new UntypedConverter() },
            NullValueHandling = NullValueHandling.Include,
        };

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (member.GetCustomAttribute<JsonIgnoreAttribute>() != null)
                property.Ignored = true;
            var name = member.GetCustomAttribute<JsonNameAttribute>();
            if (name != null)
                property.PropertyName = name.Name;
            var field = member as FieldInfo;
            var prop = member as PropertyInfo;
            if (field != null && field.IsInitOnly)
                property.Writable = true;
            if (prop != null && prop.GetSetMethod(true) != null)
                property.Writable = true;
            return property;
        }

        private class UntypedConverter : JsonConverter
        {
            public override bool CanWrite => false;

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object) || objectType == typeof(Dictionary<string, object>) || objectType == typeof(object[]);
            }

            public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
            {
                return JsonFx.Json.JsonReader.Untyped(JToken.Load(reader));
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
