// Stand-in for Microsoft.Owin.Security.OAuth.OAuthBearerAuthenticationOptions (Microsoft.Owin.Security.OAuth, not served).
namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthBearerAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = "Bearer";

        public AuthenticationMode AuthenticationMode { get; set; }

        public ISecureDataFormat<AuthenticationTicket> AccessTokenFormat { get; set; }

        public OAuthBearerAuthenticationProvider Provider { get; set; }
    }
}
