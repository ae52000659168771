// Stand-in for Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerProvider (Microsoft.Owin.Security.OAuth, not served):
// by default no client is validated and no grant is given; the project's provider overrides what it allows.
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerProvider
    {
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            return Task.FromResult(0);
        }

        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            return Task.FromResult(0);
        }

        public virtual Task GrantRefreshToken(OAuthGrantRefreshTokenContext context)
        {
            return Task.FromResult(0);
        }

        public virtual Task TokenEndpoint(OAuthTokenEndpointContext context)
        {
            return Task.FromResult(0);
        }
    }
}
