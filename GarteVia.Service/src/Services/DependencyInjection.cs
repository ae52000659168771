/*
 * Registers the backend's services in the dependency injection container in a single extension
 * call. These include sessions, notifications, SQL Server data access, gateway and gateway worker
 * services, authentication services, AutoMapper, MediatR with validation, and a StaticDbContext.
 * The StaticDbContext reads its connection from IDbInfo each time its options are built. Assembly
 * scanning uses this service assembly, so handlers, validators and mapping profiles must live here
 * to be picked up.
 */
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using NLog;
using GarteVia.Authentication.API.Interfaces;
using GarteVia.Authentication.API.Services;
using GarteVia.Authorization.API.Interfaces;
using GarteVia.Authorization.API.Loggers;
using GarteVia.Authorization.API.Services;
using GarteVia.Cad.API.Interfaces;
using GarteVia.Cad.API.Services;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Data.API.Interfaces;
using GarteVia.Data.API.Services;
using GarteVia.Process.API.Interfaces;
using GarteVia.Process.API.Services;
using GarteVia.Stock.API.Interfaces;
using GarteVia.Stock.API.Services;
using GarteVia.Analysis.API.Interfaces;
using GarteVia.Analysis.API.Services;
using GarteVia.DbUtils.API.Interfaces;
using GarteVia.DbUtils.API.Services;
using GarteVia.Reporting.API.Interfaces;
using GarteVia.Reporting.API.Services;
using GarteVia.Gateway;
using GarteVia.Service.Services.SqlData;
using Jalvavel.Single;
using Session = Jalvavel.Single.Session;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;
using GarteVia.Gateway.Hubs;
using GarteVia.Gateway.Worker;
using GarteVia.Gateway.Services;
using Jalvavel.Authentication.Services;
using System.Reflection;

namespace GarteVia.Service.Services
{
    public static partial class DependencyInjection
    {
        /// <summary>
        /// Adds services to the dependency injection.
        /// </summary>
        public static void AddServices(this IServiceCollection services)
        {
            /*
             * Sessions (Single)
             */
            services.SetAsSession(typeof(Session));

            /*
             * Notification Services
             */
            services.AddHttpClient<INotificationService, NotificationService>();
            // AddHttpClient registers NotificationService as a typed client with its own
            // HttpClient. Template handling is a single instance shared by all requests.
            services.AddSingleton<IEmailTemplateService, EmailTemplateService>();

            /*
             * Model Services
             */
            services.AddSqlServerData<ServiceDbContext>();

            /*
             * Adds Gateway services
             */
            services.AddServiceGateway();
            
            /*
             * Adds Gateway Worker services
             */
            services.AddGatewayWorker();

            /*
             * Authentication Services
             */
            services.AddScoped<IAuthenticationManagementService, AuthenticationManagementService>();
            // Scoped lifetimes give each request or DI scope its own instances of the
            // authentication services.
            services.AddScoped<IAuthenticationUserProfileService, AuthenticationUserProfileService>();
            services.AddScoped<IAuthenticationService,AuthenticationService>();

            /*
             * AutoMapper Library
             */
            services.AddAutoMapper(cfg => { }, typeof(AssemblyRef).Assembly);

            /*
             * MediatR
             */
            services.AddMediatR(config =>
            {
                // GetExecutingAssembly is this service assembly, so only request handlers defined
                // here are registered.
                config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
                // Registered as an open generic, so MediatR closes ValidationBehavior for each
                // request and response pair, with a new instance per use.
                config.AddOpenBehavior(typeof(ValidationBehavior<,>), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Transient);
            });

            // Scans the same assembly as MediatR, so validators and handlers come from one place.
            services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());
            
            /*
             * Static DbInfo/Db
             */
            var logger = LogManager.GetCurrentClassLogger();
            // The options lambda runs whenever a StaticDbContext is created. IDbInfo is therefore
            // resolved and checked each time, and the warnings repeat for every context built
            // while no database is configured.
            services.AddDbContext<StaticDbContext>((serviceProvider, options) =>
            {
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                // When this check fails, no provider is set and the context has no database to
                // talk to.
                if(dbInfo.IsDatabaseConfigured())
                    options.UseSqlServer(dbInfo.GetConnectionString());
                else
                {
                    logger.Warn("Database is not configured. StaticDbContext will not be used.");

                    logger.Warn("StaticDbContext is disabled, executing MigrateAsync is breaking the application.");
                }
            });
        }
    }
}
