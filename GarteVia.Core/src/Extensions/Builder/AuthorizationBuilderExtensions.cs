using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using GarteVia.Core.Policies;
using GarteVia.Core.Settings;
using ObvaTec.Enums;

namespace GarteVia.Core.Extensions.Builder;

/// <summary>
/// Provides extension methods for configuring authorization policies on <see cref="IHostApplicationBuilder"/>
/// instances.
/// </summary>
/// <remarks>Use these extension methods to add and configure authorization policies for user roles and custom
/// requirements. The methods are designed to be called during application startup to ensure consistent security
/// enforcement across all endpoints. The provided policies cover common scenarios such as cookie and JWT
/// authentication, role-based access, and custom requirements for both user and service-to-service
/// scenarios.</remarks>
public static class AuthorizationBuilderExtensions
{
    /// <summary>
    /// Adds authorization policies for the standard authentication schemes, user roles, and custom requirements to the
    /// application builder.
    /// </summary>
    /// <remarks>This method defines a set of authorization policies based on the cookie, JWT bearer, and API-key
    /// authentication schemes, user roles, and custom requirements. Endpoints that do not specify a policy of their own
    /// get the default policy.</remarks>
    /// <typeparam name="TBuilder">A type that implements IHostApplicationBuilder, representing the application host builder to which the
    /// authorization components are added.</typeparam>
    /// <param name="builder">The application host builder instance to configure with authorization policies.</param>
    /// <returns>The same TBuilder instance, enabling method chaining for additional configuration steps.</returns>
    public static TBuilder AddAuthorizationServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        // Get the SP users settings from the configuration
        var spUsersSettings = new SpUsersSettings();
        // BindNonPublicProperties lets the binder fill setters that are not public; without it
        // those values would keep their defaults. The settings are read once here, so the Company
        // and Department passed to the requirements below stay fixed until restart and ignore
        // later reloads.
        builder.Configuration.GetSection(SpUsersSettings.Section).Bind(spUsersSettings, options => options.BindNonPublicProperties = true);

        // The standard authorization schemes for cookies and JWT bearer tokens,
        // providing the non-role-based policies for them, and the named policies
        // for roles and system privileges.
        builder
            .Services
            .AddAuthorization(
                options =>
                {
                    // Authenticates through the JWT bearer scheme or the API key, so a caller with
                    // just a cookie fails this policy even when signed in.
                    options.AddPolicy(UserPolicies.AuthenticatedUser.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme, "ApiKey"));

                    // The cookie-based user policies rely on custom requirements instead of roles;
                    // they only take effect if a matching authorization handler is registered.
                    options.AddPolicy(UserPolicies.User.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .AddAuthenticationSchemes(CookieAuthenticationDefaults.AuthenticationScheme)
                            .AddRequirements(new UserRequirement()));

                    // The role name is the enum member's ToString() text, so renaming a UserRole
                    // member changes the role string that tokens must carry.
                    options.AddPolicy(UserRolePolicies.UserRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.User.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme));

                    // Company comes from the bound settings; if the section is missing, the
                    // requirement receives whatever default SpUsersSettings holds.
                    options.AddPolicy(UserPolicies.SpUser.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .AddAuthenticationSchemes(CookieAuthenticationDefaults.AuthenticationScheme)
                            .AddRequirements(new SpUserRequirement(spUsersSettings.Company)));

                    options.AddPolicy(UserRolePolicies.SpUserRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.SpUser.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme));

                    // This requirement takes both Company and Department, so it is narrower than
                    // the SpUser policy above.
                    options.AddPolicy(UserPolicies.SpDeveloper.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .AddAuthenticationSchemes(CookieAuthenticationDefaults.AuthenticationScheme)
                            .AddRequirements(new SpDeveloperRequirement(spUsersSettings.Company, spUsersSettings.Department)));

                    options.AddPolicy(UserRolePolicies.SpDeveloperRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.SpDeveloper.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme));

                    // The "ApiKey" scheme is given by literal name and must match the name used
                    // when that handler is registered, or authentication never runs for this
                    // policy.
                    options.AddPolicy(UserRolePolicies.ServiceRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.Service.ToString())
                            .AddAuthenticationSchemes("ApiKey"));

                    // RequireRole with several names passes when the caller has any one of them,
                    // and either scheme may supply the identity.
                    options.AddPolicy(UserRolePolicies.UserOrServiceRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.User.ToString(), UserRole.Service.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme, "ApiKey"));

                    options.AddPolicy(UserRolePolicies.SpUserOrServiceRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.SpUser.ToString(), UserRole.Service.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme, "ApiKey"));

                    options.AddPolicy(UserRolePolicies.SpDeveloperOrServiceRole.Name,
                        policy => policy
                            .RequireAuthenticatedUser()
                            .RequireRole(UserRole.SpDeveloper.ToString(), UserRole.Service.ToString())
                            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme, "ApiKey"));

                    // Be very carefull with this policy! It will be applied to all endpoints
                    // that do not specify their own policy through attributes on the methods!
                    options.DefaultPolicy = new AuthorizationPolicyBuilder()
                        .RequireAuthenticatedUser()
                        .AddAuthenticationSchemes(
                            CookieAuthenticationDefaults.AuthenticationScheme,
                            JwtBearerDefaults.AuthenticationScheme,
                            "ApiKey")
                        .Build();
                });

        // Returns the same builder so calls can be chained.
        return builder;
    }
}
