// Stand-in for Microsoft.Owin.Security.OAuth.OAuthValidateIdentityContext (Microsoft.Owin.Security.OAuth, not served).
using Microsoft.Owin.Security.Provider;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthValidateIdentityContext : BaseValidatingTicketContext<OAuthBearerAuthenticationOptions>
    {
        public OAuthValidateIdentityContext(IOwinContext context, OAuthBearerAuthenticationOptions options, AuthenticationTicket ticket)
            : base(context, options, ticket)
        {
        }
    }
}
