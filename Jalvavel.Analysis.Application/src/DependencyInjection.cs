/*
 * Registers this assembly's MediatR handlers with a validation behavior, adding a transaction
 * behavior only when the backend arguments enable a database.
 */
using System.Reflection;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Behaviors;

namespace Jalvavel.Analysis.Application;

public static class DependencyInjection
{
    public static void AddApplicationLayer(this IServiceCollection services, IBackend backend)
    {
        // Регистрирует обработчики и MediatR behaviors
        services.AddMediatR(config =>
        {
            config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
            // Registered before the transaction behavior, so validation wraps it and runs first.
            config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);
            // The flag is read while services are being registered, so the pipeline's shape is
            // fixed at startup.
            if (backend.Args.UseDatabase)
            {
                config.AddOpenBehavior(typeof(TransactionBehavior<,>), ServiceLifetime.Transient);
            }
        });
    }
}
