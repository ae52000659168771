using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace VelviLor.EMS5.Client
{
    /// <summary>
    /// Sends the EMS REST clients' requests over RestSharp and turns the answers back into their models: the path
    /// parameters fill the path's {tokens}, the query, header, form and file parameters go with the request, and
    /// the body goes as JSON unless it is already a string or bytes.
    /// </summary>
    public class ApiClient
    {
        private JsonSerializerSettings serializerSettings = new JsonSerializerSettings
        {
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        public ApiClient(Configuration config)
        {
            Configuration = config ?? VelviLor.EMS5.Client.Configuration.Default;
            RestClient = new RestClient(Configuration.BasePath);
        }

        public Configuration Configuration { get; set; }

        public RestClient RestClient { get; set; }

        private RestRequest PrepareRequest(
            String path, RestSharp.Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams,
            String contentType)
        {
            var request = new RestRequest(path, method);

            foreach (var param in pathParams)
                request.AddParameter(param.Key, param.Value, ParameterType.UrlSegment);

            foreach (var param in headerParams)
                request.AddHeader(param.Key, param.Value);

            foreach (var param in queryParams)
                request.AddQueryParameter(param.Key, param.Value);

            foreach (var param in formParams)
                request.AddParameter(param.Key, param.Value);

            foreach (var param in fileParams)
                request.Files.Add(param.Value);

            if (postBody != null)
            {
                if (postBody.GetType() == typeof(String))
                    request.AddParameter(contentType ?? "application/json", postBody, ParameterType.RequestBody);
                else if (postBody.GetType() == typeof(byte[]))
                    request.AddParameter(contentType, postBody, ParameterType.RequestBody);
                else
                    request.AddParameter(contentType ?? "application/json", Serialize(postBody), ParameterType.RequestBody);
            }

            return request;
        }

        public IRestResponse CallApi(
            String path, RestSharp.Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams,
            String contentType)
        {
            var request = PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);
            RestClient.Timeout = Configuration.Timeout;
            RestClient.UserAgent = Configuration.UserAgent;
            return RestClient.Execute(request);
        }

        public async Task<IRestResponse> CallApiAsync(
            String path, RestSharp.Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams,
            String contentType)
        {
            var request = PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);
            RestClient.Timeout = Configuration.Timeout;
            RestClient.UserAgent = Configuration.UserAgent;
            return await RestClient.ExecuteAsync(request);
        }

        /// <summary>
        /// The form UserApi's async calls use: the path comes with its values already filled in, and the auth settings
        /// name the scheme whose credentials the caller has already put in the headers, so they add nothing here. (Taken
        /// as a plain IEnumerable so that a call passing null path parameters still finds the form above.)
        /// </summary>
        public Task<IRestResponse> CallApiAsync(
            String path, RestSharp.Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, IEnumerable authSettings,
            String contentType)
        {
            return CallApiAsync(path, method, queryParams, postBody, headerParams, formParams, fileParams, new Dictionary<String, String>(), contentType);
        }

        public FileParameter ParameterToFile(string name, Stream stream)
        {
            var fileName = stream is FileStream ? Path.GetFileName(((FileStream)stream).Name) : "no_file_name_provided";
            return FileParameter.Create(name, ReadAsBytes(stream), fileName);
        }

        /// <summary>
        /// A date goes in the configuration's date format, a collection as its items joined by commas, anything
        /// else as its invariant text.
        /// </summary>
        public string ParameterToString(object obj)
        {
            if (obj is DateTime)
                return ((DateTime)obj).ToString(Configuration.DateTimeFormat, CultureInfo.InvariantCulture);
            if (obj is DateTimeOffset)
                return ((DateTimeOffset)obj).ToString(Configuration.DateTimeFormat, CultureInfo.InvariantCulture);
            if (obj is bool)
                return (bool)obj ? "true" : "false";
            if (obj is IEnumerable && !(obj is string))
            {
                var flattenedString = new StringBuilder();
                foreach (var param in (IEnumerable)obj)
                {
                    if (flattenedString.Length > 0)
                        flattenedString.Append(",");
                    flattenedString.Append(Convert.ToString(param, CultureInfo.InvariantCulture));
                }
                return flattenedString.ToString();
            }
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns the answer into the type asked for: bytes as they came, a stream over them, a date or a plain value
        /// from the text, anything else from its JSON.
        /// </summary>
        public object Deserialize(IRestResponse response, Type type)
        {
            if (type == typeof(byte[]))
                return response.RawBytes;

            if (type == typeof(Stream))
                return new MemoryStream(response.RawBytes ?? new byte[0]);

            if (type == typeof(DateTime) || type == typeof(DateTime?))
                return DateTime.Parse(response.Content, null, DateTimeStyles.RoundtripKind);

            if (type == typeof(String) || Nullable.GetUnderlyingType(type) != null)
                return ConvertType(response.Content, type);

            try
            {
                return JsonConvert.DeserializeObject(response.Content, type, serializerSettings);
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        public String Serialize(object obj)
        {
            try
            {
                return obj != null ? JsonConvert.SerializeObject(obj) : null;
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        public bool IsJsonMime(String mime)
        {
            var jsonRegex = new Regex("(?i)^(application/json|[^;/ \t]+/[^;/ \t]+[+]json)[ \t]*(;.*)?$");
            return mime != null && (jsonRegex.IsMatch(mime) || mime.Equals("application/json-patch+json"));
        }

        /// <summary>
        /// The JSON type where the operation takes one, else the first it lists; JSON when it lists none.
        /// </summary>
        public String SelectHeaderContentType(String[] contentTypes)
        {
            if (contentTypes.Length == 0)
                return "application/json";

            foreach (var contentType in contentTypes)
            {
                if (IsJsonMime(contentType.ToLower()))
                    return contentType;
            }

            return contentTypes[0];
        }

        /// <summary>
        /// JSON where the operation answers in it, else every type it lists; none when it lists none.
        /// </summary>
        public String SelectHeaderAccept(String[] accepts)
        {
            if (accepts.Length == 0)
                return null;

            if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase))
                return "application/json";

            return String.Join(",", accepts);
        }

        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static dynamic ConvertType(dynamic fromObject, Type toObject)
        {
            var target = Nullable.GetUnderlyingType(toObject) ?? toObject;
            if (fromObject == null)
                return null;
            return Convert.ChangeType(fromObject, target, CultureInfo.InvariantCulture);
        }

        public static byte[] ReadAsBytes(Stream inputStream)
        {
            using (var ms = new MemoryStream())
            {
                inputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// A query parameter's name/value pairs: with the "multi" format a collection gives one pair an item,
        /// otherwise the value goes as one pair (a collection joined by commas).
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ParameterToKeyValuePairs(string collectionFormat, string name, object value)
        {
            var parameters = new List<KeyValuePair<string, string>>();

            if (IsCollection(value) && collectionFormat == "multi")
            {
                var valueCollection = value as IEnumerable;
                parameters.AddRange(from object item in valueCollection select new KeyValuePair<string, string>(name, ParameterToString(item)));
            }
            else
            {
                parameters.Add(new KeyValuePair<string, string>(name, ParameterToString(value)));
            }

            return parameters;
        }

        private static bool IsCollection(object value)
        {
            return value is IList || value is ICollection;
        }
    }
}
