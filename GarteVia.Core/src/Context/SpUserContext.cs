using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using GarteVia.Core.Authentication;
using ObvaTec.Enums;

namespace GarteVia.Core.Context;

/// <summary>
/// SP user context implementation. Reads SP-specific user information from claims of the current HTTP request.
/// </summary>
public class SpUserContext : UserContext, SolveVanUserContext
{
    /// <summary>
    /// SP login.
    /// </summary>
    public string? SpLogin { get; set; }
    /// <summary>
    /// SP user email.
    /// </summary>
    public string? Email { get; set; }
    /// <summary>
    /// SP user full name.
    /// </summary>
    public string? FullName { get; set; }
    /// <summary>
    /// SP user company name.
    /// </summary>
    public string? Company { get; set; }
    /// <summary>
    /// SP user department name.
    /// </summary>
    public string? Department { get; set; }
    /// <summary>
    /// Indicates whether the user has SP user privileges.
    /// </summary>
    public bool? IsSpUser { get; set; }
    /// <summary>
    /// Indicates whether the user has SP developer privileges.
    /// </summary>
    public bool? IsSpDeveloper { get; set; }

    /// <summary>
    /// Initializes a new instance of <see cref="SpUserContext"/> based on the current HTTP <see cref="ClaimsPrincipal"/>.
    /// </summary>
    /// <param name="httpContext">Accessor for the current HTTP context.</param>
    public SpUserContext(IHttpContextAccessor httpContext) : base(httpContext)
    {
        if (httpContext.HttpContext is { } context)
        {
            var identity = context.User.Identity;
            if (identity is ClaimsIdentity { IsAuthenticated: true })
            {
                var spUserLogin = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.SpUser)?.Value;
                if (!string.IsNullOrEmpty(spUserLogin)) SpLogin = spUserLogin;

                var email = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.SpEmail)?.Value;
                if (!string.IsNullOrEmpty(email)) Email = email;

                var name = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.SpName)?.Value;
                if (!string.IsNullOrEmpty(name)) FullName = name;

                var company = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.SpCompany)?.Value;
                if (!string.IsNullOrEmpty(company)) Company = company;

                var department = context.User.Claims.FirstOrDefault(c => c.Type == CustomClaims.SpDepartment)?.Value;
                if (!string.IsNullOrEmpty(department)) Department = department;
                
                IsSpUser = context.User.Claims.Any(c => c.Type == CustomClaims.Roles &&
                                                        c.Value == UserRole.SpUser.ToString());
                IsSpDeveloper = context.User.Claims.Any(c => c.Type == CustomClaims.Roles &&
                                                             c.Value == UserRole.SpDeveloper.ToString());
            }
        }
    }
}
