// Stand-in for the fluent request builder of Simple.OData.Client (Simple.OData.Client, not served).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Simple.OData.Client
{
    /// <summary>One request being built on an entity set (For) or a function import (Unbound().Function), run by its *Async call.</summary>
    public class BoundClient
    {
        private readonly ODataClient client;

        private readonly string collection;

        private string function;

        private object[] keyValues;

        private string expand;

        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        internal BoundClient(ODataClient client, string collection)
        {
            this.client = client;
            this.collection = collection;
        }

        public BoundClient Key(params object[] entryKey)
        {
            this.keyValues = entryKey;
            return this;
        }

        /// <summary>The values to send: the public properties of the object given (an anonymous object).</summary>
        public BoundClient Set(object value)
        {
            foreach (var property in value.GetType().GetProperties())
            {
                this.values.Add(new KeyValuePair<string, object>(property.Name, property.GetValue(value, null)));
            }

            return this;
        }

        public BoundClient Expand(string associations)
        {
            this.expand = associations;
            return this;
        }

        public BoundClient Function(string functionName)
        {
            this.function = functionName;
            return this;
        }

        /// <summary>POSTs the values as a new entry of the set; answers the entry the service created.</summary>
        public async Task<IDictionary<string, object>> InsertEntryAsync()
        {
            string text = await this.client.SendAsync(HttpMethod.Post, this.collection, this.Body()).ConfigureAwait(false);
            return ODataClient.ParseEntry(text);
        }

        /// <summary>Sends the values to the keyed entry with the settings' update method; answers the entry if the service sends one back.</summary>
        public async Task<IDictionary<string, object>> UpdateEntryAsync()
        {
            HttpMethod method;
            switch (this.client.Settings.PreferredUpdateMethod)
            {
                case ODataUpdateMethod.Put:
                    method = HttpMethod.Put;
                    break;
                case ODataUpdateMethod.Merge:
                    method = new HttpMethod("MERGE");
                    break;
                default:
                    method = new HttpMethod("PATCH");
                    break;
            }

            string text = await this.client.SendAsync(method, await this.EntryPathAsync().ConfigureAwait(false), this.Body()).ConfigureAwait(false);
            return ODataClient.ParseEntry(text);
        }

        public async Task DeleteEntryAsync()
        {
            await this.client.SendAsync(HttpMethod.Delete, await this.EntryPathAsync().ConfigureAwait(false), null).ConfigureAwait(false);
        }

        /// <summary>GETs the keyed entry (with its expanded navigations).</summary>
        public async Task<IDictionary<string, object>> FindEntryAsync()
        {
            string path = await this.EntryPathAsync().ConfigureAwait(false);
            if (!string.IsNullOrEmpty(this.expand))
            {
                path += "?$expand=" + Uri.EscapeDataString(this.expand);
            }

            return ODataClient.ParseEntry(await this.client.SendAsync(HttpMethod.Get, path, null).ConfigureAwait(false));
        }

        /// <summary>Calls the function import and answers its single value converted to T.</summary>
        public async Task<T> ExecuteAsScalarAsync<T>()
        {
            object result = ODataClient.ToValue(JToken.Parse(await this.CallFunctionAsync().ConfigureAwait(false)));
            if (result is IDictionary<string, object> wrapper && wrapper.ContainsKey("d"))
            {
                result = wrapper["d"];
            }

            if (result is IDictionary<string, object> entry && entry.Count == 1)
            {
                result = entry.Values.First();
            }

            return (T)Convert.ChangeType(result, typeof(T), CultureInfo.InvariantCulture);
        }

        public async Task ExecuteAsync()
        {
            await this.CallFunctionAsync().ConfigureAwait(false);
        }

        private async Task<string> CallFunctionAsync()
        {
            HttpMethod method = await this.client.GetFunctionMethodAsync(this.function).ConfigureAwait(false);
            string query = string.Join("&", this.values.Select(v => v.Key + "=" + Uri.EscapeDataString(ODataClient.FormatLiteral(v.Value))));
            return await this.client.SendAsync(method, this.function + (query.Length > 0 ? "?" + query : string.Empty), null).ConfigureAwait(false);
        }

        /// <summary>Set(key): one value alone, several named after the set's key properties in the metadata.</summary>
        private async Task<string> EntryPathAsync()
        {
            IEnumerable<string> parts = this.keyValues.Select(ODataClient.FormatLiteral);
            if (this.keyValues.Length > 1)
            {
                IList<string> names = await this.client.GetKeyNamesAsync(this.collection).ConfigureAwait(false);
                if (names.Count == this.keyValues.Length)
                {
                    parts = parts.Select((literal, i) => names[i] + "=" + literal);
                }
            }

            return this.collection + "(" + string.Join(",", parts) + ")";
        }

        private JObject Body()
        {
            var body = new JObject();
            foreach (var value in this.values)
            {
                // OData v2 JSON carries Edm.Decimal as a string
                body[value.Key] = value.Value == null ? JValue.CreateNull()
                    : value.Value is decimal number ? new JValue(number.ToString(CultureInfo.InvariantCulture))
                    : JToken.FromObject(value.Value);
            }

            return body;
        }
    }
}
