using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Base.BackendService.Clients
{
    /// <summary>
    /// The base of the back-end service clients (token, configuration, diagnostic, interface). The class did not come
    /// with the commit; written from its clients: each hands it the caller's HttpClient and sends one
    /// <see cref="BackendServiceQuery"/>, with or without a body, and gets a <see cref="BackendServiceResponse{T}"/>
    /// back. The route is taken under the client's own base address (SetServer, SetPort); an error on the way comes back
    /// as a response holding the exception.
    /// </summary>
    public abstract class BackendServiceClientBase : BackendServiceBase
    {
        private readonly HttpClient _httpClient;

        protected BackendServiceClientBase(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        protected Task<BackendServiceResponse<T>> CallAsync<T>(BackendServiceQuery query, CancellationToken cancellationToken)
        {
            return CallAsync<T>(query, null, cancellationToken);
        }

        protected async Task<BackendServiceResponse<T>> CallAsync<T>(BackendServiceQuery query, object body, CancellationToken cancellationToken)
        {
            var url = new Uri(baseAddress, query.Url).ToString();
            HttpResponseMessage response = null;
            try
            {
                if (query.Method == HttpMethod.Get && body != null)
                    url += (url.Contains("?") ? "&" : "?") + string.Join("&", Fields(body).Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(Convert.ToString(f.Value, System.Globalization.CultureInfo.InvariantCulture))));

                using (var request = new HttpRequestMessage(new System.Net.Http.HttpMethod(query.Method.ToString().ToUpperInvariant()), url))
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(query.AcceptType == ContentType.Xml ? "application/xml" : "application/json"));
                    foreach (var header in query.Headers)
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);

                    if (query.Method != HttpMethod.Get && body != null)
                        request.Content = Content(query.ContentType, body);

                    response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                }

                var headers = response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>())
                    .GroupBy(h => h.Key).ToDictionary(g => g.Key, g => g.First().Value);
                var statusCode = (int)response.StatusCode;
                IDisposable client = query.DisposeClient ? _httpClient : null;

                if (!response.IsSuccessStatusCode || response.Content == null)
                {
                    if (!query.DisposeResponse)
                        response.Dispose();
                    return new BackendServiceResponse<T>(statusCode, url, headers, client, query.DisposeResponse ? response : null) { ReasonPhrase = response.ReasonPhrase };
                }

                // A stream answer stays open with its response until the caller disposes the result.
                if (typeof(Stream).IsAssignableFrom(typeof(T)))
                {
                    var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                    return new BackendServiceResponse<T>(statusCode, url, (T)(object)stream, headers, client, response);
                }

                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!query.DisposeResponse)
                    response.Dispose();
                var content = typeof(T) == typeof(string) ? (T)(object)text : JsonConvert.DeserializeObject<T>(text);
                return new BackendServiceResponse<T>(statusCode, url, content, headers, client, query.DisposeResponse ? response : null);
            }
            catch (Exception ex)
            {
                response?.Dispose();
                return new BackendServiceResponse<T>(url, ex);
            }
        }

        private static HttpContent Content(ContentType contentType, object body)
        {
            switch (contentType)
            {
                case ContentType.FormUrlEncoded:
                    return new FormUrlEncodedContent(Fields(body).Select(f => new KeyValuePair<string, string>(f.Key, Convert.ToString(f.Value, System.Globalization.CultureInfo.InvariantCulture))));
                case ContentType.MultipartFormData:
                    var multipart = new MultipartFormDataContent();
                    foreach (var field in Fields(body))
                    {
                        if (field.Value is Stream stream)
                            multipart.Add(new StreamContent(stream), field.Key, field.Key);
                        else
                            multipart.Add(new StringContent(Convert.ToString(field.Value, System.Globalization.CultureInfo.InvariantCulture)), field.Key);
                    }
                    return multipart;
                case ContentType.Xml:
                    var serializer = new System.Xml.Serialization.XmlSerializer(body.GetType());
                    using (var writer = new StringWriter())
                    {
                        serializer.Serialize(writer, body);
                        return new StringContent(writer.ToString(), Encoding.UTF8, "application/xml");
                    }
                default:
                    return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
        }

        // The body's public properties that hold a value, by name.
        private static IEnumerable<KeyValuePair<string, object>> Fields(object body)
        {
            return body.GetType().GetProperties()
                .Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(body)))
                .Where(f => f.Value != null);
        }
    }
}
