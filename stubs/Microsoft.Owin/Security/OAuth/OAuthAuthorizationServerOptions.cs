// Stand-in for Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerOptions (Microsoft.Owin.Security.OAuth, not served).
using System;
using Microsoft.Owin.Security.Infrastructure;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerOptions
    {
        public string AuthenticationType { get; set; } = "Bearer";

        public bool AllowInsecureHttp { get; set; }

        public PathString TokenEndpointPath { get; set; }

        public OAuthAuthorizationServerProvider Provider { get; set; }

        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);

        public ISecureDataFormat<AuthenticationTicket> AccessTokenFormat { get; set; }

        public ISecureDataFormat<AuthenticationTicket> RefreshTokenFormat { get; set; }

        public IAuthenticationTokenProvider AccessTokenProvider { get; set; }

        public IAuthenticationTokenProvider RefreshTokenProvider { get; set; }
    }
}
