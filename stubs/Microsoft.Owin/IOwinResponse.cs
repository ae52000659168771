// Stand-in for Microsoft.Owin.IOwinResponse (Microsoft.Owin, not served).
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public interface IOwinResponse
    {
        int StatusCode { get; set; }

        string ReasonPhrase { get; set; }

        string ContentType { get; set; }

        IDictionary<string, string[]> Headers { get; }

        Stream Body { get; }

        Task WriteAsync(string text);
    }
}
