// Stand-in for Microsoft.Owin.Security.OAuth.OAuthTokenEndpointContext (Microsoft.Owin.Security.OAuth, not served).
using System.Collections.Generic;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthTokenEndpointContext
    {
        public OAuthTokenEndpointContext(IOwinContext context, OAuthAuthorizationServerOptions options, AuthenticationTicket ticket)
        {
            OwinContext = context;
            Options = options;
            Identity = ticket.Identity;
            Properties = ticket.Properties;
        }

        public IOwinContext OwinContext { get; }

        public OAuthAuthorizationServerOptions Options { get; }

        public System.Security.Claims.ClaimsIdentity Identity { get; }

        public AuthenticationProperties Properties { get; }

        public IDictionary<string, object> AdditionalResponseParameters { get; } = new Dictionary<string, object>();
    }
}
