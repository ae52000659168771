using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using GarteVia.Core.Authentication;
using ObvaTec.Enums;

namespace GarteVia.Core.Context;

/// <summary>
/// Database user context implementation. Reads user details from claims of the current HTTP request.
/// </summary>
public class DbUserContext : UserContext, IDbUserContext
{
    /// <summary>
    /// Database user identifier.
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Database user login.
    /// </summary>
    public string? Login { get; set; }

    /// <summary>
    /// Initializes the context from the current HTTP <see cref="ClaimsPrincipal"/>.
    /// </summary>
    /// <param name="httpContext">Accessor for the current HTTP context.</param>
    public DbUserContext(IHttpContextAccessor httpContext) : base(httpContext)
    {
        if (httpContext.HttpContext is { } context)
        {
            var identity = context.User.Identity;
            if (identity is ClaimsIdentity { IsAuthenticated: true })
            {
                var userId = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.Identifier)?.Value;
                if (!string.IsNullOrEmpty(userId))
                {
                    Id = int.TryParse(userId, out var id)
                        ? id
                        : null;
                }

                var userLogin = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.Login)?.Value;
                if (!string.IsNullOrEmpty(userLogin)) Login = userLogin;
            }
        }
    }
}
