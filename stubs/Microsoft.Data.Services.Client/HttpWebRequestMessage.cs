// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Net;
    using Microsoft.Data.OData;

    /// <summary>A request sent through HttpWebRequest.</summary>
    public class HttpWebRequestMessage : IODataRequestMessage
    {
        internal HttpWebRequestMessage(HttpWebRequest httpWebRequest)
        {
            this.HttpWebRequest = httpWebRequest;
        }

        /// <summary>The underlying request.</summary>
        public HttpWebRequest HttpWebRequest { get; }

        /// <inheritdoc/>
        public Uri Url
        {
            get { return this.HttpWebRequest.RequestUri; }
            set { throw new NotSupportedException("The address of a created request cannot change."); }
        }

        /// <inheritdoc/>
        public string Method
        {
            get { return this.HttpWebRequest.Method; }
            set { this.HttpWebRequest.Method = value; }
        }

        /// <inheritdoc/>
        public void SetHeader(string headerName, string headerValue)
        {
            // Headers that HttpWebRequest keeps as properties cannot be set through its collection.
            switch (headerName.ToLowerInvariant())
            {
                case "accept": this.HttpWebRequest.Accept = headerValue; break;
                case "content-type": this.HttpWebRequest.ContentType = headerValue; break;
                case "user-agent": this.HttpWebRequest.UserAgent = headerValue; break;
                default: this.HttpWebRequest.Headers[headerName] = headerValue; break;
            }
        }
    }
}
