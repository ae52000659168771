using System.Text.Json;

namespace ObvaTec.Tools
{
    public partial class JsonHelper
    {
        /// <summary>
        /// Turns a value read from JSON into a plain .NET value: numbers as int, long or double
        /// (the narrowest that fits), strings, booleans, null, arrays through NormalizeArray and
        /// objects as dictionaries. A value that is not a JsonElement is returned as it is.
        /// </summary>
        public static object? NormalizeJsonValue(object? value)
        {
            if (value is not JsonElement element)
            {
                return value;
            }

            switch (element.ValueKind)
            {
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    if (element.TryGetInt32(out var i)) return i;
                    if (element.TryGetInt64(out var l)) return l;
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Array:
                    return NormalizeArray(element);
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => NormalizeJsonValue(p.Value));
                default:
                    return null;
            }
        }
    }
}
