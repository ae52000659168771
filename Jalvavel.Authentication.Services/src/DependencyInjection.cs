/*
 * Registers the authentication module's services on a service collection through one extension
 * method. The database context's options callback runs each time a context is built, not at
 * registration. It reads IDbInfo from the container and selects SQL Server only when a database is
 * configured; otherwise it logs warnings and leaves the provider unset. IDbContext is mapped to
 * the scoped AuthenticationDbContext, so within one scope the unit of work and user repository
 * receive that same context instance.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using Jalvavel.Authentication.Services.Authentication;
using Jalvavel.Authentication.Services.Backend;
using Jalvavel.Authentication.Services.Database;
using Jalvavel.Authentication.Services.RestApi;
using Jalvavel.Authentication.Services.SqlData;
using GarteVia.Core.RestApi.Client;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Services.Backend;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.SqlData.Entities.Common.User;

namespace Jalvavel.Authentication.Services
{
    public static class DependencyInjection
    {
        public static void AddAuthenticationServices(this IServiceCollection services)
        {
            // The options lambda captures this logger, so the warnings are logged whenever a
            // context is created without database configuration.
            var logger = LogManager.GetCurrentClassLogger();

            // Database
            services.AddDbContext<AuthenticationDbContext>((serviceProvider, options) =>
            {
                // GetRequiredService throws if no IDbInfo is registered, so building the context
                // fails rather than silently skipping configuration.
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();

                if (dbInfo.IsDatabaseConfigured())
                {
                    options.UseSqlServer(dbInfo.GetConnectionString());
                }
                else
                {
                    logger.Warn("[AddAuthenticationServices] Database configuration not found. Authentication service will run without database connection.");
                    logger.Warn(ResourceStrings.GetString(34691));
                }
            });

            // REST API Client
            services.AddRestApiClient();

            // REST API Services
            services.AddScoped<IApiAuthenticationDataService, ApiAuthenticationDataService>();
            // Every service registered with AddScoped gets one instance per scope, such as one per
            // request, which it shares with the other scoped services in that scope.
            services.AddScoped<IApiAuthorizationDataService, ApiAuthorizationDataService>();

            // Backend service (sign-in at startup)
            services.AddScoped<IBackendService, BackendService>();

            // Users in the database (SP_User), through the context above
            services.AddScoped<IDbContext>(serviceProvider => serviceProvider.GetRequiredService<AuthenticationDbContext>());
            services.AddScoped<IUnitOfWork, SqlUnitOfWork>();
            services.AddScoped<IUserRepository, UserRepository>();
            services.AddScoped<IDbUserService, DbUserService>();

            // Sign-in: the application's API key, the users, the tokens and the login that joins them
            services.AddScoped<ITokenService, TokenService>();
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<ILdapService, LdapService>();
            services.AddScoped<IApplicationService, ApplicationService>();
            services.AddScoped<IBackendUserService, BackendUserService>();
            // The container resolves constructor dependencies when a service is requested, so the
            // order of these registrations does not affect resolution.
            services.AddScoped<ILoginService, LoginService>();
        }
    }
}
