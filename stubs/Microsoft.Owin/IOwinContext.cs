// Stand-in for Microsoft.Owin.IOwinContext (Microsoft.Owin, not served).
using System.Collections.Generic;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IOwinRequest Request { get; }

        IOwinResponse Response { get; }

        IAuthenticationManager Authentication { get; }

        IDictionary<string, object> Environment { get; }

        T Get<T>(string key);

        IOwinContext Set<T>(string key, T value);
    }
}
