// Stand-in for Microsoft.Data.OData's IODataRequestMessage (the library is not served): only the members 057 calls.
namespace Microsoft.Data.OData
{
    using System;

    /// <summary>An OData request about to be sent.</summary>
    public interface IODataRequestMessage
    {
        /// <summary>The request address.</summary>
        Uri Url { get; set; }

        /// <summary>The HTTP method.</summary>
        string Method { get; set; }

        /// <summary>Sets (or replaces) a request header.</summary>
        void SetHeader(string headerName, string headerValue);
    }
}
