// Stand-in for Microsoft.Data.OData's IODataResponseMessage (the library is not served): only the members 057 calls.
namespace Microsoft.Data.OData
{
    using System.Collections.Generic;

    /// <summary>An OData response as received.</summary>
    public interface IODataResponseMessage
    {
        /// <summary>The response headers, one pair a header.</summary>
        IEnumerable<KeyValuePair<string, string>> Headers { get; }

        /// <summary>The HTTP status code.</summary>
        int StatusCode { get; set; }
    }
}
