// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Sends calls to the gateway over HTTP: the body as JSON (a string body as it is), the answer read back as T
    /// (a string or a stream as it came, anything else from JSON).
    /// </summary>
    public partial class ApiClient : ISynchronousClient, IAsynchronousClient
    {
        private readonly string _baseUrl;

        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
        };

        public ApiClient() : this(GlobalConfiguration.Instance.BasePath)
        {
        }

        public ApiClient(string basePath)
        {
            if (string.IsNullOrEmpty(basePath))
                throw new ArgumentException("basePath cannot be empty");

            _baseUrl = basePath;
        }

        public ApiResponse<T> Get<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
            => Exec<T>(path, Method.GET, options, configuration);

        public ApiResponse<T> Post<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
            => Exec<T>(path, Method.POST, options, configuration);

        public ApiResponse<T> Put<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
            => Exec<T>(path, Method.PUT, options, configuration);

        public ApiResponse<T> Patch<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
            => Exec<T>(path, Method.PATCH, options, configuration);

        private ApiResponse<T> Exec<T>(string path, Method method, RequestOptions options, IReadableConfiguration configuration)
        {
            var client = new RestClient(_baseUrl);
            if (configuration != null && configuration.Timeout > 0) client.Timeout = configuration.Timeout;

            var request = new RestRequest(path, method);

            if (configuration?.DefaultHeaders != null)
            {
                foreach (var header in configuration.DefaultHeaders) request.AddHeader(header.Key, header.Value);
            }

            string contentType = "application/json";
            foreach (var header in options.HeaderParameters)
            {
                foreach (var value in header.Value)
                {
                    if (header.Key == "Content-Type") contentType = value;
                    else request.AddHeader(header.Key, value);
                }
            }

            foreach (var query in options.QueryParameters)
            {
                foreach (var value in query.Value) request.AddQueryParameter(query.Key, value);
            }

            if (options.Data != null)
            {
                var body = options.Data is string s ? s : JsonConvert.SerializeObject(options.Data, SerializerSettings);
                request.AddParameter(contentType, body, ParameterType.RequestBody);
            }

            var response = client.Execute(request);

            var headers = new Multimap<string, string>();
            foreach (var header in response.Headers ?? Enumerable.Empty<Parameter>())
            {
                headers.Add(header.Name, Convert.ToString(header.Value));
            }

            T data = default(T);
            if (response.IsSuccessful)
            {
                data = ReadData<T>(response);
            }

            return new ApiResponse<T>(response.StatusCode, headers, data, response.Content)
            {
                ErrorText = response.ErrorMessage,
            };
        }

        private static T ReadData<T>(IRestResponse response)
        {
            if (typeof(T) == typeof(Stream))
                return (T)(object)new MemoryStream(response.RawBytes ?? new byte[0]);

            if (typeof(T) == typeof(string))
                return (T)(object)response.Content;

            if (string.IsNullOrEmpty(response.Content))
                return default(T);

            return JsonConvert.DeserializeObject<T>(response.Content, SerializerSettings);
        }
    }
}
