// Stand-in for Microsoft.Owin.Security.OAuth.OAuthGrantResourceOwnerCredentialsContext (Microsoft.Owin.Security.OAuth, not served).
using Microsoft.Owin.Security.Provider;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthGrantResourceOwnerCredentialsContext : BaseValidatingTicketContext<OAuthAuthorizationServerOptions>
    {
        public OAuthGrantResourceOwnerCredentialsContext(IOwinContext context, OAuthAuthorizationServerOptions options, string clientId, string userName, string password, string scope)
            : base(context, options, null)
        {
            ClientId = clientId;
            UserName = userName;
            Password = password;
            Scope = scope;
        }

        public string ClientId { get; }

        public string UserName { get; }

        public string Password { get; }

        public string Scope { get; }
    }
}
