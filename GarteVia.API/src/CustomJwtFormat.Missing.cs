// This version holds no CustomJwtFormat (Startup names it); this is its sibling version's (GarteVia.Cn.API/src/CustomJwtFormat.cs) in this namespace.
using System;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;

namespace GarteVia.API
{
    public class CustomJwtFormat : ISecureDataFormat<AuthenticationTicket>
    {
        private readonly OAuthAuthorizationServerOptions options;

        private readonly SymmetricSecurityKey key;

        private readonly string issuer;

        private readonly string audience;

        public CustomJwtFormat(SymmetricSecurityKey key, string issuer, string audience, OAuthAuthorizationServerOptions options)
        {
            this.key = key;
            this.options = options;
            this.issuer = issuer;
            this.audience = audience;
        }

        public string SignatureAlgorithm
        {
            get { return "http://www.w3.org/2001/04/xmldsig-more#hmac-sha512"; }
        }

        public string DigestAlgorithm
        {
            get { return "http://www.w3.org/2001/04/xmlenc#sha512"; }
        }


        public string Protect(AuthenticationTicket data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            var issued = DateTime.UtcNow;
            // Uses the server's configured lifetime; without options, the default applies, e.g. 60
            // minutes issued at 10:00 expires at 11:00 UTC.
            var expires = issued.AddMinutes(options?.AccessTokenExpireTimeSpan.TotalMinutes ?? Startup.DefaultAccessTokenExpireTimeSpan.TotalMinutes);

            var credential = new SigningCredentials(key, SignatureAlgorithm, DigestAlgorithm);
            // Every claim of the ticket's identity is copied into the token; issuer and audience
            // are fixed per instance.
            var token = new JwtSecurityToken(issuer, audience, data.Identity.Claims, issued, expires, credential);
            var handler = new JwtSecurityTokenHandler();

            return handler.WriteToken(token);
        }


        /// <summary>
        /// Tokens are only issued here, never read back, so any call throws.
        /// </summary>
        public AuthenticationTicket Unprotect(string protectedText)
        {
            throw new NotSupportedException();
        }
    }
}
