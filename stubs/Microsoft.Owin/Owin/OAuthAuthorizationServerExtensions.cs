// Stand-in for Owin.OAuthAuthorizationServerExtensions (Microsoft.Owin.Security.OAuth, not served).
using Microsoft.Owin.Security.OAuth;

namespace Owin
{
    public static class OAuthAuthorizationServerExtensions
    {
        public static IAppBuilder UseOAuthAuthorizationServer(this IAppBuilder app, OAuthAuthorizationServerOptions options)
        {
            return app.Use(typeof(OAuthAuthorizationServerMiddleware), options);
        }
    }
}
