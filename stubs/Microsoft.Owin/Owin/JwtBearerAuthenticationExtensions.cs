// Stand-in for Owin.JwtBearerAuthenticationExtensions (Microsoft.Owin.Security.Jwt, not served): bearer authentication whose
// tokens are JSON web tokens checked by the options' TokenValidationParameters.
using Microsoft.Owin.Security.Jwt;
using Microsoft.Owin.Security.OAuth;

namespace Owin
{
    public static class JwtBearerAuthenticationExtensions
    {
        public static IAppBuilder UseJwtBearerAuthentication(this IAppBuilder app, JwtBearerAuthenticationOptions options)
        {
            return app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions
            {
                AuthenticationType = options.AuthenticationType,
                AuthenticationMode = options.AuthenticationMode,
                AccessTokenFormat = new JwtFormat(options.TokenValidationParameters, options.AuthenticationType),
                Provider = options.Provider,
            });
        }
    }
}
