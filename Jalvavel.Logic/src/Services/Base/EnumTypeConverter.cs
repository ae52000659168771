/*
 * Newtonsoft.Json converter that writes DstvProgarlaVel, UOM and UOW values as JSON strings made
 * from ToString(). CanConvert accepts only those three types, and ReadJson returns null whatever
 * the input.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Logic.Services.Base
{
    internal class EnumTypeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            if (objectType == typeof(DstvProgarlaVel) || objectType == typeof(UOM) || objectType == typeof(UOW))
                return true;
            return false;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Starts empty, so a value that matches none of the three type checks is written as an
            // empty JSON string.
            string str = string.Empty;
            if (value is DstvProgarlaVel)
            {
                str = ((DstvProgarlaVel)value).ToString();
            }
            if (value is UOM)
            {
                str = ((UOM)value).ToString();
            }
            if (value is UOW)
            {
                str = ((UOW)value).ToString();
            }
            writer.WriteValue(str);
        }
    }
}
