// Stand-in for Owin.OAuthBearerAuthenticationExtensions (Microsoft.Owin.Security.OAuth, not served).
using Microsoft.Owin.Security.OAuth;

namespace Owin
{
    public static class OAuthBearerAuthenticationExtensions
    {
        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options)
        {
            return app.Use(typeof(OAuthBearerAuthenticationMiddleware), options);
        }
    }
}
