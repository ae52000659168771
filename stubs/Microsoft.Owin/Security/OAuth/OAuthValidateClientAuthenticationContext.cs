// Stand-in for Microsoft.Owin.Security.OAuth.OAuthValidateClientAuthenticationContext (Microsoft.Owin.Security.OAuth, not served).
using Microsoft.Owin.Security.Provider;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthValidateClientAuthenticationContext : BaseValidatingContext<OAuthAuthorizationServerOptions>
    {
        public OAuthValidateClientAuthenticationContext(IOwinContext context, OAuthAuthorizationServerOptions options, IReadableStringCollection parameters)
            : base(context, options)
        {
            Parameters = parameters;
        }

        public IReadableStringCollection Parameters { get; }

        public string ClientId { get; private set; }

        public bool Validated(string clientId)
        {
            ClientId = clientId;
            return Validated();
        }
    }
}
