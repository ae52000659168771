// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using Microsoft.Data.OData;

    /// <summary>A response received through HttpWebRequest.</summary>
    public class HttpWebResponseMessage : IODataResponseMessage
    {
        private readonly List<KeyValuePair<string, string>> headers;

        internal HttpWebResponseMessage(HttpWebResponse response)
        {
            this.StatusCode = (int)response.StatusCode;
            this.headers = response.Headers.AllKeys.Select(k => new KeyValuePair<string, string>(k, response.Headers[k])).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<KeyValuePair<string, string>> Headers => this.headers;

        /// <inheritdoc/>
        public int StatusCode { get; set; }
    }
}
