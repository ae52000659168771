using System.Reflection;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using NLog;
using GarteVia.Core.Behaviors;
using GarteVia.Service.Services.Backend;
using GarteVia.Service.Services.SqlData;
using ZalneBex.Core.SqlData;

namespace GarteVia.Service.Services
{
    /// <summary>
    /// The registrations that the service host (BackendService.RegisterServices) makes: its request
    /// handlers and validators, the mapper profiles, the factory and service that start and stop the
    /// child backends, and, with a database, the context of the service.
    /// </summary>
    public static partial class DependencyInjection
    {
        public static void AddServices(IServiceCollection services, IConfiguration configuration, IBackend backend)
        {
            services.AddSingleton<BackendFactory>();
            services.AddScoped<IBackendApplicationService, BackendApplicationService>();
            services.AddScoped<IHealthCheckService, HealthCheckService>();

            services.AddAutoMapper(cfg => { }, typeof(AssemblyRef).Assembly);

            services.AddMediatR(config =>
            {
                config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
                config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);
            });

            services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());
        }

        public static void AddSqlDataServices(IServiceCollection services, IConfiguration configuration, IBackend backend)
        {
            var logger = LogManager.GetCurrentClassLogger();

            services.AddDbContext<ServiceDbContext>((serviceProvider, options) =>
            {
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                if (dbInfo.IsDatabaseConfigured())
                    options.UseSqlServer(dbInfo.GetConnectionString());
                else
                    logger.Warn("Database is not configured. ServiceDbContext will not be used.");
            });

            services.AddScoped<IDiagnosticService, DiagnosticService>();
        }
    }
}
