// Stand-in for Microsoft.Owin.Security.Jwt.JwtFormat (Microsoft.Owin.Security.Jwt, not served): reads a JSON web token
// checked against the validation parameters (signature, issuer, audience, lifetime) into a ticket.
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;

namespace Microsoft.Owin.Security.Jwt
{
    public class JwtFormat : ISecureDataFormat<AuthenticationTicket>
    {
        private readonly TokenValidationParameters parameters;
        private readonly string authenticationType;

        public JwtFormat(TokenValidationParameters parameters, string authenticationType = "Bearer")
        {
            this.parameters = parameters;
            this.authenticationType = authenticationType;
        }

        public string Protect(AuthenticationTicket data)
        {
            throw new NotSupportedException();
        }

        public AuthenticationTicket Unprotect(string protectedText)
        {
            try
            {
                var handler = new JwtSecurityTokenHandler();
                ClaimsPrincipal principal = handler.ValidateToken(protectedText, parameters, out SecurityToken token);
                var identity = new ClaimsIdentity(principal.Claims, authenticationType);
                var properties = new AuthenticationProperties
                {
                    IssuedUtc = token.ValidFrom == DateTime.MinValue ? (DateTimeOffset?)null : new DateTimeOffset(token.ValidFrom, TimeSpan.Zero),
                    ExpiresUtc = token.ValidTo == DateTime.MinValue ? (DateTimeOffset?)null : new DateTimeOffset(token.ValidTo, TimeSpan.Zero),
                };
                return new AuthenticationTicket(identity, properties);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
