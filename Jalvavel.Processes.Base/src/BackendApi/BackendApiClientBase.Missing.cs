using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The client runtime that the generated clients (NSwag) call on their base and that did not come with the commit:
    // the request helpers of StockManagementApiClient (GetValue, PrepareRequest, SendRequest) and the response readers
    // of the others (ReadObjectResponseAsync, ConvertToString, ProcessResponse). Written from their calls, over
    // HttpClient and Newtonsoft.Json as the clients' own generated bodies do.
    public abstract partial class BackendApiClientBase
    {
        /// <summary>
        /// Builds one request, lets <paramref name="send"/> fill and send it, and hands back its answer. The answer is
        /// dynamic because each caller awaits it as its own return type: the JSON read by
        /// <see cref="SendRequest"/> is turned into that type when the caller takes it.
        /// </summary>
        protected async Task<dynamic> GetValue(HttpClient httpClient, JsonSerializerSettings jsonSerializerSettings, Func<HttpRequestMessage, Task<dynamic>> send)
        {
            using (var request = new HttpRequestMessage())
            {
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                return await send(request).ConfigureAwait(false);
            }
        }

        // The generated clients' request hooks (NSwag's PrepareRequest partial methods): this project adds nothing to the
        // request there.
        protected void PrepareRequest(HttpClient httpClient, HttpRequestMessage request, StringBuilder urlBuilder)
        {
        }

        protected void PrepareRequest(HttpClient httpClient, HttpRequestMessage request, string url)
        {
        }

        // The generated clients' response hook (NSwag's ProcessResponse partial method): nothing is done there.
        protected void ProcessResponse(HttpClient httpClient, HttpResponseMessage response)
        {
        }

        /// <summary>
        /// Sends the request and reads its JSON answer; a status other than 200 or 204 throws <see cref="ApiException"/>
        /// with the answer's text.
        /// </summary>
        protected async Task<dynamic> SendRequest(HttpClient httpClient, JsonSerializerSettings jsonSerializerSettings, HttpRequestMessage request, string url, CancellationToken cancellationToken)
        {
            using (var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
            {
                var headers = Headers(response);
                var status = (int)response.StatusCode;
                var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (status == 204)
                    return null;
                if (status != 200)
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                return new JsonAnswer(text, jsonSerializerSettings, status, headers);
            }
        }

        protected Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(HttpResponseMessage response, IReadOnlyDictionary<string, IEnumerable<string>> headers)
        {
            return ReadObjectResponseAsync<T>(response, headers, CancellationToken.None);
        }

        /// <summary>
        /// Reads the answer's body as <typeparamref name="T"/>, keeping its text; a body that is not that type's JSON
        /// throws <see cref="ApiException"/>.
        /// </summary>
        protected async Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(HttpResponseMessage response, IReadOnlyDictionary<string, IEnumerable<string>> headers, CancellationToken cancellationToken)
        {
            if (response == null || response.Content == null)
                return new ObjectResponseResult<T>(default(T), string.Empty);

            var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            try
            {
                var typedBody = typeof(T) == typeof(string) && !responseText.TrimStart().StartsWith("\"")
                    ? (T)(object)responseText
                    : JsonConvert.DeserializeObject<T>(responseText);
                return new ObjectResponseResult<T>(typedBody, responseText);
            }
            catch (JsonException exception)
            {
                var message = "Could not deserialize the response body string as " + typeof(T).FullName + ".";
                throw new ApiException(message, (int)response.StatusCode, responseText, headers, exception);
            }
        }

        /// <summary>
        /// A query value as URL text: null is empty, an enum its EnumMember value or else its number, a bool "true" or
        /// "false", a byte array Base64, another array its items joined by commas.
        /// </summary>
        protected string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
                return string.Empty;

            if (value is Enum)
            {
                var name = Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = value.GetType().GetField(name);
                    if (field != null && Attribute.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) is System.Runtime.Serialization.EnumMemberAttribute attribute)
                        return attribute.Value ?? name;

                    return Convert.ToString(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), cultureInfo), cultureInfo) ?? string.Empty;
                }
            }
            else if (value is bool)
            {
                return Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[])
            {
                return Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                return string.Join(",", ((Array)value).OfType<object>().Select(o => ConvertToString(o, cultureInfo)));
            }

            return Convert.ToString(value, cultureInfo) ?? string.Empty;
        }

        /// <summary>
        /// One call in the shape of the generated bodies (BookingApiClient.GetAsync): the request goes out with its JSON body,
        /// a 200 answer is read as <typeparamref name="T"/>, any other status throws <see cref="ApiException"/> with the
        /// answer's text. Used by the client bodies written for the routes whose generated code did not come.
        /// </summary>
        protected async Task<T> SendAsync<T>(HttpClient httpClient, string method, string url, object body, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(new System.Net.Http.HttpMethod(method), new Uri(url, UriKind.RelativeOrAbsolute)))
            {
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body));
                    request.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                }

                using (var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    var headers = Headers(response);
                    var status = (int)response.StatusCode;
                    if (status == 200)
                        return (await ReadObjectResponseAsync<T>(response, headers, cancellationToken).ConfigureAwait(false)).Object;

                    var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                }
            }
        }

        /// <summary>
        /// A route with its query values (those that are not null), written as the generated bodies write them.
        /// </summary>
        protected string Query(string route, params KeyValuePair<string, object>[] values)
        {
            var given = values.Where(v => v.Value != null).ToList();
            if (given.Count == 0)
                return route;
            return route + "?" + string.Join("&", given.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value is DateTimeOffset date
                ? date.ToString("s", System.Globalization.CultureInfo.InvariantCulture)
                : ConvertToString(v.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }

        protected static KeyValuePair<string, object> Value(string name, object value)
        {
            return new KeyValuePair<string, object>(name, value);
        }

        private static IReadOnlyDictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            var headers = response.Headers.ToDictionary(h => h.Key, h => h.Value);
            if (response.Content != null)
            {
                foreach (var item in response.Content.Headers)
                    headers[item.Key] = item.Value;
            }
            return headers;
        }

        /// <summary>
        /// The deserialized body together with the text it came from.
        /// </summary>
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

        /// <summary>
        /// A JSON answer that becomes the type its caller takes it as (SendRequest's dynamic result).
        /// </summary>
        private sealed class JsonAnswer : DynamicObject
        {
            private readonly string text;
            private readonly JsonSerializerSettings settings;
            private readonly int status;
            private readonly IReadOnlyDictionary<string, IEnumerable<string>> headers;

            public JsonAnswer(string text, JsonSerializerSettings settings, int status, IReadOnlyDictionary<string, IEnumerable<string>> headers)
            {
                this.text = text;
                this.settings = settings;
                this.status = status;
                this.headers = headers;
            }

            public override bool TryConvert(ConvertBinder binder, out object result)
            {
                try
                {
                    result = binder.Type == typeof(string) && !text.TrimStart().StartsWith("\"")
                        ? text
                        : JsonConvert.DeserializeObject(text, binder.Type, settings);
                }
                catch (JsonException exception)
                {
                    throw new ApiException("Could not deserialize the response body string as " + binder.Type.FullName + ".", status, text, headers, exception);
                }
                return true;
            }
        }
    }
}
