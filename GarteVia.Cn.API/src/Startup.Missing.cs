using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Jwt;
using GarteVia.Cn.API.Providers;
using Jalvavel.Logic.Services.Handling;

namespace GarteVia.Cn.API
{
    public partial class Startup
    {
        /// <summary>
        /// Written from the program (138): its installer writes "/{SwitchNameForceIp}:{ip}" and "/{SwitchNameForcePort}:{port}"
        /// into the service's command line, and its Main reads them back as the switches "/F:" and "/P:".
        /// </summary>
        public static string SwitchNameForceIp => "F";

        public static string SwitchNameForcePort => "P";

        /// <summary>
        /// Written from ConfigureAuthentication and the issuers, audiences and keys this class holds (as 177's piece of the same
        /// name): a bearer token is taken when it is a JSON web token signed with the Sp key (the tokens this server's
        /// CustomJwtFormat writes) or with the Melbevan key, from that issuer for its audience. The bearer provider adds the
        /// control service's local database settings on the API base URL outside the token URL.
        /// </summary>
        private JwtBearerAuthenticationOptions GetJwtBearerAuthenticationOptions(ICncService cncService)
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
                Provider = new PlmBearerAuthenticationProvider(cncService.GetLocalParams(), ApiBaseUrl, TokenUrl),
            };
        }
    }
}
