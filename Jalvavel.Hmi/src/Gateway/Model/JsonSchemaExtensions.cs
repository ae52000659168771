// Written here: FromJson of the oneOf answers (Login200Response, GetStatus200Response) asks whether a JSON object
// fits a model's schema; the schemas are NJsonSchema's (Newtonsoft.Json.Schema is not to be used here).
using Newtonsoft.Json.Linq;
using NJsonSchema;

namespace Jalvavel.Hmi.Gateway.Model
{
    internal static class JsonSchemaExtensions
    {
        /// <summary>
        /// True when the JSON fits the schema without a single validation error.
        /// </summary>
        public static bool IsValid(this JToken token, JsonSchema schema)
        {
            return schema.Validate(token).Count == 0;
        }
    }
}
