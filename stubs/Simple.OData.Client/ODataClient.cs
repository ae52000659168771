// Stand-in for Simple.OData.Client.ODataClient (Simple.OData.Client, not served): OData requests over HttpClient, JSON in and out.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Simple.OData.Client
{
    /// <summary>A client of one OData service: entity sets through For, function imports through Unbound.</summary>
    public class ODataClient
    {
        private static readonly ConcurrentDictionary<string, XDocument> MetadataCache = new ConcurrentDictionary<string, XDocument>();

        private readonly ODataClientSettings settings;

        private readonly HttpClient httpClient;

        public ODataClient(ODataClientSettings settings)
        {
            this.settings = settings;
            var handler = new HttpClientHandler();
            if (settings.Credentials != null)
            {
                handler.Credentials = settings.Credentials;
            }

            settings.OnApplyClientHandler?.Invoke(handler);
            this.httpClient = new HttpClient(handler) { Timeout = settings.RequestTimeout };
        }

        /// <summary>Forgets the metadata read from every service, so the next use reads it again.</summary>
        public static void ClearMetadataCache()
        {
            MetadataCache.Clear();
        }

        /// <summary>Reads the service's $metadata document (once per service address until the cache is cleared).</summary>
        public async Task<object> GetMetadataAsync()
        {
            return await this.GetMetadataDocumentAsync().ConfigureAwait(false);
        }

        public BoundClient For(string collection)
        {
            return new BoundClient(this, collection);
        }

        public BoundClient Unbound()
        {
            return new BoundClient(this, null);
        }

        internal ODataClientSettings Settings
        {
            get { return this.settings; }
        }

        internal string BaseAddress
        {
            get
            {
                string address = this.settings.BaseUri.AbsoluteUri;
                return address.EndsWith("/") ? address : address + "/";
            }
        }

        internal async Task<XDocument> GetMetadataDocumentAsync()
        {
            XDocument document;
            if (MetadataCache.TryGetValue(this.BaseAddress, out document))
            {
                return document;
            }

            string text = await this.SendAsync(HttpMethod.Get, "$metadata", null, "application/xml").ConfigureAwait(false);
            document = XDocument.Parse(text);
            MetadataCache[this.BaseAddress] = document;
            return document;
        }

        /// <summary>The key property names of an entity set, from the metadata (empty when the service does not describe it).</summary>
        internal async Task<IList<string>> GetKeyNamesAsync(string collection)
        {
            XDocument metadata = await this.GetMetadataDocumentAsync().ConfigureAwait(false);
            XElement set = metadata.Descendants().FirstOrDefault(e => e.Name.LocalName == "EntitySet" && (string)e.Attribute("Name") == collection);
            string typeName = set == null ? null : ((string)set.Attribute("EntityType")).Split('.').Last();
            XElement type = metadata.Descendants().FirstOrDefault(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == typeName);
            if (type == null)
            {
                return new List<string>();
            }

            return type.Elements().Where(e => e.Name.LocalName == "Key").Elements()
                .Select(e => (string)e.Attribute("Name")).ToList();
        }

        /// <summary>The HTTP method of a function import, from the metadata (GET unless it says otherwise).</summary>
        internal async Task<HttpMethod> GetFunctionMethodAsync(string function)
        {
            XDocument metadata = await this.GetMetadataDocumentAsync().ConfigureAwait(false);
            XElement import = metadata.Descendants().FirstOrDefault(e => e.Name.LocalName == "FunctionImport" && (string)e.Attribute("Name") == function);
            XAttribute method = import?.Attributes().FirstOrDefault(a => a.Name.LocalName == "HttpMethod");
            return method == null ? HttpMethod.Get : new HttpMethod(method.Value);
        }

        /// <summary>Sends one request through the settings' hooks; an error status throws WebRequestException with the body.</summary>
        internal async Task<string> SendAsync(HttpMethod method, string relativeUri, JObject body, string accept = "application/json")
        {
            var request = new HttpRequestMessage(method, this.BaseAddress + relativeUri);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
            if (body != null)
            {
                request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
            }

            this.settings.OnTrace?.Invoke("{0} request: {1}", new object[] { method, request.RequestUri });
            this.settings.BeforeRequest?.Invoke(request);

            using (HttpResponseMessage response = await this.httpClient.SendAsync(request).ConfigureAwait(false))
            {
                this.settings.AfterResponse?.Invoke(response);
                string text = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new WebRequestException(response.ReasonPhrase, response.StatusCode, text);
                }

                return text;
            }
        }

        /// <summary>An OData literal: strings quoted (quotes doubled), numbers in invariant form.</summary>
        internal static string FormatLiteral(object value)
        {
            if (value == null)
            {
                return "null";
            }

            if (value is string text)
            {
                return "'" + text.Replace("'", "''") + "'";
            }

            if (value is bool flag)
            {
                return flag ? "true" : "false";
            }

            if (value is decimal number)
            {
                return number.ToString(CultureInfo.InvariantCulture) + "M";
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The entry of a JSON answer (OData v2 "d" wrapper or plain) as a dictionary; null for an empty answer.</summary>
        internal static IDictionary<string, object> ParseEntry(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            JToken token = JToken.Parse(text);
            if (token is JObject wrapper && wrapper["d"] != null)
            {
                token = wrapper["d"];
            }

            return ToValue(token) as IDictionary<string, object>;
        }

        /// <summary>A JSON value as the client hands it on: objects as dictionaries (without "__" metadata and deferred links),
        /// {"results": [...]} and arrays as lists, other values as they are.</summary>
        internal static object ToValue(JToken token)
        {
            if (token is JObject obj)
            {
                if (obj["results"] is JArray results)
                {
                    return ToValue(results);
                }

                var entry = new Dictionary<string, object>();
                foreach (JProperty property in obj.Properties())
                {
                    if (property.Name.StartsWith("__") || (property.Value is JObject link && link["__deferred"] != null))
                    {
                        continue;
                    }

                    entry[property.Name] = ToValue(property.Value);
                }

                return entry;
            }

            if (token is JArray array)
            {
                return array.Select(ToValue).ToList();
            }

            return ((JValue)token).Value;
        }
    }
}
