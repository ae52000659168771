// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Helpers that turn call parameters into the strings sent.
    /// </summary>
    public static class ClientUtils
    {
        /// <summary>
        /// A query parameter under its name; a collection goes as one comma-separated value.
        /// </summary>
        public static Multimap<string, string> ParameterToMultiMap(string collectionFormat, string name, object value)
        {
            var parameters = new Multimap<string, string>();
            parameters.Add(name, ParameterToString(value));
            return parameters;
        }

        /// <summary>
        /// A date as ISO 8601, a bool as true/false, a collection comma-separated, anything else in the invariant culture.
        /// </summary>
        public static string ParameterToString(object obj)
        {
            if (obj is DateTime dateTime) return dateTime.ToString("o", CultureInfo.InvariantCulture);
            if (obj is DateTimeOffset dateTimeOffset) return dateTimeOffset.ToString("o", CultureInfo.InvariantCulture);
            if (obj is bool boolean) return boolean ? "true" : "false";
            if (obj is ICollection collection && !(obj is string)) return string.Join(",", collection.Cast<object>().Select(ParameterToString));
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A JSON content type when one is offered, else the first; null when none is offered.
        /// </summary>
        public static string SelectHeaderContentType(string[] contentTypes)
        {
            if (contentTypes == null || contentTypes.Length == 0) return null;
            foreach (var contentType in contentTypes)
            {
                if (IsJsonMime(contentType)) return contentType;
            }
            return contentTypes[0];
        }

        /// <summary>
        /// application/json when it is offered, else all the offered types; null when none is offered.
        /// </summary>
        public static string SelectHeaderAccept(string[] accepts)
        {
            if (accepts == null || accepts.Length == 0) return null;
            if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase)) return "application/json";
            return string.Join(",", accepts);
        }

        public static bool IsJsonMime(string mime)
        {
            if (string.IsNullOrWhiteSpace(mime)) return false;
            var type = mime.Split(';')[0].Trim().ToLowerInvariant();
            return type == "application/json" || (type.StartsWith("application/") && type.EndsWith("+json"));
        }
    }
}
