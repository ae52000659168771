/*
 * Write-only JSON converter that emits enum and nullable enum values as quoted decimal strings.
 * For example, a value of 3 is written as "3" rather than as a name or a bare number. Reading
 * through the converter throws.
 */
using System;
using Newtonsoft.Json;
using ValvoNia;

namespace Jalvavel.Hmi.Models
{
    public class WeirdEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            try
            {
                // For a non-nullable type, GetUnderlyingType returns null, so this dereference
                // throws and the catch falls back to testing the type itself.
                return Nullable.GetUnderlyingType(objectType).IsEnum;
            }
            catch
            {
                return objectType.IsEnum;
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            // The cast unboxes the enum as an int, and the D format writes plain decimal digits.
            var s = string.Format("{0:D}", (int)value);
            writer.WriteValue(s);
        }
    }
}
