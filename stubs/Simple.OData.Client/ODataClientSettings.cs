// Stand-in for Simple.OData.Client.ODataClientSettings (Simple.OData.Client, not served).
using System;
using System.Net;
using System.Net.Http;

namespace Simple.OData.Client
{
    /// <summary>The service address, credentials and the hooks the client calls around each request.</summary>
    public class ODataClientSettings
    {
        public ODataClientSettings(Uri baseUri, ICredentials credentials = null)
        {
            BaseUri = baseUri;
            Credentials = credentials;
            RequestTimeout = TimeSpan.FromSeconds(100);
        }

        public Uri BaseUri { get; set; }

        public ICredentials Credentials { get; set; }

        public ODataPayloadFormat PayloadFormat { get; set; }

        public ODataUpdateMethod PreferredUpdateMethod { get; set; }

        public TimeSpan RequestTimeout { get; set; }

        /// <summary>Called with the handler before the client's HttpClient is built on it.</summary>
        public Action<HttpClientHandler> OnApplyClientHandler { get; set; }

        /// <summary>Called with each request just before it is sent.</summary>
        public Action<HttpRequestMessage> BeforeRequest { get; set; }

        /// <summary>Called with each response as it arrives, before its status is checked.</summary>
        public Action<HttpResponseMessage> AfterResponse { get; set; }

        /// <summary>Called with a format string and its arguments for each request sent.</summary>
        public Action<string, object[]> OnTrace { get; set; }
    }
}
