// Stand-in for Microsoft.Owin.IOwinRequest (Microsoft.Owin, not served).
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Owin
{
    public interface IOwinRequest
    {
        IDictionary<string, object> Environment { get; }

        string Method { get; }

        string Scheme { get; }

        bool IsSecure { get; }

        PathString PathBase { get; }

        PathString Path { get; }

        QueryString QueryString { get; }

        Uri Uri { get; }

        IDictionary<string, string[]> Headers { get; }

        Stream Body { get; }

        string RemoteIpAddress { get; }
    }
}
