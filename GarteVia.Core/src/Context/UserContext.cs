/*
 * Builds a per-request picture of the caller from the ASP.NET Core HTTP context. The constructor
 * reads the authenticated principal once and copies the raw JWT, user and session ids, user name,
 * application and role flags into the properties. With no HTTP context or no authenticated
 * identity, every property stays null, so consumers must read null as unknown rather than false.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using GarteVia.Core.Authentication;
using ObvaTec.Enums;

namespace GarteVia.Core.Context;

/// <summary>
///   Implements the <see cref="IUserContext"/> interface.
/// </summary>
public class UserContext : IUserContext
{
    /// <inheritdoc />
    public string? Token { get; set; }

    /// <inheritdoc />
    public Guid? Guid { get; set; }

    /// <inheritdoc />
    public string? UserName { get; set; }

    /// <inheritdoc />
    public string? Application { get; set; }

    /// <inheritdoc />
    public Guid? SessionGuid { get; set; }

    /// <inheritdoc />
    public bool? IsUser { get; set; }

    /// <inheritdoc />
    public bool? IsService { get; set; }

    /// <inheritdoc />
    public bool? IsScalar { get; set; }

    /// <inheritdoc />
    public bool? IsAdministrator { get; set; }

    /// <summary>
    ///   Constructs the instance.
    /// </summary>
    public UserContext(IHttpContextAccessor httpContext)
    {
        // HttpContext is null outside a request, and in that case the instance is left entirely
        // null.
        if (httpContext.HttpContext != null)
        {
            var claims = httpContext.HttpContext.User;

            // Anonymous principals are skipped, so even the role flags stay null instead of
            // becoming false.
            if (claims?.Identity is ClaimsIdentity { IsAuthenticated: true })
            {
                var user = claims.Identity as CaseSensitiveClaimsIdentity;
                // Token is set only for a CaseSensitiveClaimsIdentity holding a JsonWebToken with
                // encoded text; other identity or token types leave Token null while claims are
                // still read.
                if (((user != null) && (user.SecurityToken != null)) && user.SecurityToken is JsonWebToken jwt && !string.IsNullOrEmpty(jwt.EncodedToken))
                {
                    Token = jwt.EncodedToken;
                }
                // Only the first "guid" claim is used, and any later duplicates are ignored.
                var guidString = claims.Claims.FirstOrDefault(c => c.Type == "guid")?.Value;

                if (!string.IsNullOrEmpty(guidString))
                {
                    // A value that does not parse as a GUID yields null, the same as a missing
                    // claim.
                    Guid? checkedGuid = System.Guid.TryParse(guidString, out var guidValue) ? guidValue : null;
                    Guid = checkedGuid;
                }

                var user1 = claims.Claims.FirstOrDefault(c => c.Type == "username")?.Value;
                if (!string.IsNullOrEmpty(user1))
                {
                    UserName = user1;
                }

                var applicationString = claims.Claims.FirstOrDefault(c => c.Type == CustomClaims.Application)?.Value;
                if (!string.IsNullOrEmpty(applicationString))
                {
                    Application = applicationString;
                }

                // The session id gets the same first-claim and parse-or-null handling as the user
                // GUID.
                var sessionString = claims.Claims.FirstOrDefault(c => c.Type == CustomClaims.SessionId)?.Value;
                if (!string.IsNullOrEmpty(sessionString))
                {
                    Guid? sessionGuid = System.Guid.TryParse(sessionString, out var guidValue) ? guidValue : null;
                    SessionGuid = sessionGuid;
                }

                // Each flag is true only if some role claim equals the enum member name exactly
                // (ordinal, case-sensitive), so "administrator" would not set IsAdministrator;
                // flags are independent and several can be true.
                IsUser = claims.Claims.Any(c => c.Type == CustomClaims.Roles && c.Value == UserRole.User.ToString());
                IsService = claims.Claims.Any(c => c.Type == CustomClaims.Roles && c.Value == UserRole.Service.ToString());
                IsScalar = claims.Claims.Any(c => c.Type == CustomClaims.Roles && c.Value == UserRole.Scalar.ToString());
                IsAdministrator = claims.Claims.Any(c => c.Type == CustomClaims.Roles && c.Value == UserRole.Administrator.ToString());
            }
        }
    }
}
