/*
 * Wraps each filter parameter in an object with a Type marker so that it comes back as the same
 * CLR type, which a bare JSON number or array cannot do. WriteJson maps the runtime type to a
 * marker through _Types, and ReadJson maps the marker back and converts Value to that type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Writes a filter parameter with a marker of its type, {"Type": "...", "Value": ...}, and
    /// reads it back as that type. Only the parameter types of the filter editors are known; a
    /// parameter of another type cannot be written, and an unknown marker cannot be read.
    /// </summary>
    public class FilterParameterJsonConverter : JsonConverter
    {
        /// <summary>
        /// Writing matches on the exact runtime type, so a type derived from a listed class has no
        /// marker. The keys are stored in saved JSON, so renaming one makes earlier JSON with the
        /// old key fail to read.
        /// </summary>
        private static readonly Dictionary<string, Type> _Types = new Dictionary<string, Type>()
        {
            { "String", typeof(string) },
            { "Boolean", typeof(bool) },
            { "Int16", typeof(short) },
            { "Int32", typeof(int) },
            { "Int64", typeof(long) },
            { "Decimal", typeof(decimal) },
            { "DateTime", typeof(DateTime) },
            { "Int64List", typeof(List<long>) },
            { "ObjectSelector", typeof(ObjectSelectorFilterParameter) },
            { "Cost", typeof(CostFilterParameter) },
            { "DateTimeRelative", typeof(DateTimeRelativeValue) },
        };

        public override bool CanConvert(Type objectType)
        {
            // Returning true means the converter is used wherever it is attached; this check never
            // narrows that.
            return true;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            Type type = value.GetType();
            string marker = _Types.Where(x => x.Value == type).Select(x => x.Key).FirstOrDefault();
            // Any other sequence of long, such as a long[], is copied to a list and written as
            // Int64List, so it reads back as List<long>.
            if (marker == null && value is IEnumerable<long>)
            {
                marker = "Int64List";
                value = ((IEnumerable<long>)value).ToList();
            }
            if (marker == null)
                throw new JsonSerializationException(string.Format("Параметр фильтра типа {0} не сохраняется", type.FullName));

            writer.WriteStartObject();
            writer.WritePropertyName("Type");
            writer.WriteValue(marker);
            writer.WritePropertyName("Value");
            // The payload goes through the outer serializer, so that serializer's settings and
            // converters apply to Value.
            serializer.Serialize(writer, value);
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            // Loading the whole object lets Type and Value appear in either order.
            JObject obj = JObject.Load(reader);
            string marker = (string)obj["Type"];
            Type type;
            if (marker == null || !_Types.TryGetValue(marker, out type))
                throw new JsonSerializationException(string.Format("Неизвестный тип параметра фильтра: {0}", marker));
            JToken value = obj["Value"];
            // A missing or null Value yields null, even for markers of value types such as Int32.
            return value == null || value.Type == JTokenType.Null ? null : value.ToObject(type, serializer);
        }
    }
}
