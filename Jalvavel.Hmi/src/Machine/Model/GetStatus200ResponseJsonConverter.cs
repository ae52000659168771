// Written here: the converter did not come with the commit; it is the one Login200ResponseJsonConverter is for Login200Response.
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// CanConvert returns false, so this converter runs only where it is named through the
    /// JsonConverter attribute on GetStatus200Response.
    /// </summary>
    public class GetStatus200ResponseJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the ToJson output raw, so the inner infos are emitted unwrapped.
            writer.WriteRawValue((string)typeof(GetStatus200Response).GetMethod("ToJson").Invoke(value, null));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType != JsonToken.Null)
            {
                // The JSON is reloaded as compact text so that FromJson can validate it against
                // the schemas; a non-object token makes JObject.Load throw.
                return GetStatus200Response.FromJson(JObject.Load(reader).ToString(Formatting.None));
            }
            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            return false;
        }
    }
}
