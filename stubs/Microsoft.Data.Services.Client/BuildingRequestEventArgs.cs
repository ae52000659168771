// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>A request being built; a handler may change its address.</summary>
    public class BuildingRequestEventArgs : EventArgs
    {
        internal BuildingRequestEventArgs(string method, Uri requestUri)
        {
            this.Method = method;
            this.RequestUri = requestUri;
        }

        /// <summary>The HTTP method.</summary>
        public string Method { get; }

        /// <summary>The request address.</summary>
        public Uri RequestUri { get; set; }
    }
}
