using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Jwt;
using GarteVia.API.Providers;

namespace GarteVia.API
{
    public partial class Startup
    {
        /// <summary>
        /// Written from ConfigureAuthentication and the issuers, audiences and keys this class holds: a bearer token is taken when
        /// it is a JSON web token signed with the SharePro key (the tokens this server's CustomJwtFormat writes) or with the
        /// Melbevan authorization server's key, from that server's issuer for its audience. The bearer provider adds the local
        /// database settings to the identity as its sibling version (GarteVia.Cn.API) does, on the API base URL outside the token URL.
        /// </summary>
        private JwtBearerAuthenticationOptions GetJwtBearerAuthenticationOptions()
        {
            return new JwtBearerAuthenticationOptions
            {
                AuthenticationMode = AuthenticationMode.Active,
                TokenValidationParameters = new TokenValidationParameters
                {
                    ValidIssuers = new[] { spIssuer, melbevanIssuer },
                    ValidAudiences = new[] { spAudience, melbevanAudience },
                    IssuerSigningKeys = new SecurityKey[] { new SymmetricSecurityKey(spKey), new SymmetricSecurityKey(melbevanKey) },
                },
                Provider = new PlmBearerAuthenticationProvider(LocalParams, ApiBaseUrl, TokenUrl),
            };
        }
    }
}
