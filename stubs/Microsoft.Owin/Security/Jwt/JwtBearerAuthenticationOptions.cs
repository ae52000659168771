// Stand-in for Microsoft.Owin.Security.Jwt.JwtBearerAuthenticationOptions (Microsoft.Owin.Security.Jwt, not served).
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security.OAuth;

namespace Microsoft.Owin.Security.Jwt
{
    public class JwtBearerAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = "Bearer";

        public AuthenticationMode AuthenticationMode { get; set; }

        public TokenValidationParameters TokenValidationParameters { get; set; } = new TokenValidationParameters();

        public OAuthBearerAuthenticationProvider Provider { get; set; }
    }
}
