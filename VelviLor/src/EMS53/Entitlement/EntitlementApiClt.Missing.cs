using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace VelviLor.EMS53.Entitlement
{
    /// <summary>
    /// The members of EntitlementApiClt that no piece holds, written as ActivationApiClt holds them, and the other
    /// names its pieces call them by (ixt, ixu, ixv, ixz, iyb, GenWithCusSetting, ReadAsStringAsync).
    /// </summary>
    public partial class EntitlementApiClt
    {
        private static System.Lazy<Newtonsoft.Json.JsonSerializerSettings> ixv = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings);

        private string ixt => _baseUrl;

        private HttpClient ixu => _httpClient;

        private Newtonsoft.Json.JsonSerializerSettings GenWithCusSetting() => JsonSerializerSettings;

        private static Task<string> ixz(HttpContent content, CancellationToken cancellationToken) => ReadContentAsStringAsync(content, cancellationToken);

        private static Task<string> ReadAsStringAsync(HttpContent content, CancellationToken cancellationToken) => ReadContentAsStringAsync(content, cancellationToken);

        private string iyb(object value, System.Globalization.CultureInfo cultureInfo) => ConvertToString(value, cultureInfo);

        /// <summary>
        /// The body of a failed answer, as text, for the exception that reports it.
        /// </summary>
        private static async Task<string> ReadResultAndSetHeaders(HttpResponseMessage response, IReadOnlyDictionary<string, IEnumerable<string>> headers, string status, string contentType, CancellationToken cancellationToken)
        {
            return response.Content == null ? string.Empty : await ReadContentAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
        }

        protected virtual async Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(HttpResponseMessage response, IReadOnlyDictionary<string, IEnumerable<string>> headers, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (response == null || response.Content == null)
            {
                return new ObjectResponseResult<T>(default(T), string.Empty);
            }

            if (ReadResponseAsString)
            {
                var responseText = await ReadContentAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                try
                {
                    var typedBody = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText, JsonSerializerSettings);
                    return new ObjectResponseResult<T>(typedBody, responseText);
                }
                catch (Newtonsoft.Json.JsonException exception)
                {
                    var message = afl.kcm(176772) + typeof(T).FullName + afl.kcm(176859);
                    throw new EntitlementApiExcept(message, (int)response.StatusCode, responseText, headers, exception);
                }
            }
            else
            {
                try
                {
                    using (var responseStream = await ReadContentAsStreamAsync(response.Content, cancellationToken).ConfigureAwait(false))
                    using (var streamReader = new System.IO.StreamReader(responseStream))
                    using (var jsonTextReader = new Newtonsoft.Json.JsonTextReader(streamReader))
                    {
                        var serializer = Newtonsoft.Json.JsonSerializer.Create(JsonSerializerSettings);
                        var typedBody = serializer.Deserialize<T>(jsonTextReader);
                        return new ObjectResponseResult<T>(typedBody, string.Empty);
                    }
                }
                catch (Newtonsoft.Json.JsonException exception)
                {
                    var message = afl.kcm(176861) + typeof(T).FullName + afl.kcm(176859);
                    throw new EntitlementApiExcept(message, (int)response.StatusCode, string.Empty, headers, exception);
                }
            }
        }

        protected struct ObjectResponseResult<T>
        {
            public ObjectResponseResult(T responseObject, string responseText)
            {
                Object = responseObject;
                Text = responseText;
            }

            public T Object { get; }

            public string Text { get; }
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "";
            }
            else if (value is System.Enum)
            {
                var name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null)
                        {
                            return attribute.Value != null ? attribute.Value : name;
                        }
                    }

                    var converted = System.Convert.ToString(System.Convert.ChangeType(value, System.Enum.GetUnderlyingType(value.GetType()), cultureInfo));
                    return converted == null ? string.Empty : converted;
                }
            }
            else if (value is bool)
            {
                return System.Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[])
            {
                return System.Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.Cast<object>((System.Array)value);
                return string.Join(afl.kcm(153157), System.Linq.Enumerable.Select<object, string>(array, o => ConvertToString(o, cultureInfo)));
            }

            var result = System.Convert.ToString(value, cultureInfo);
            return result == null ? "" : result;
        }
    }
}
