/*
 * Registers every MediatR handler found in this assembly with the backend and adds a transient
 * validation behavior to each request pipeline, plus a transient transaction behavior only when
 * the backend's arguments enable database use.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData.Behaviors;
using Jalvavel.DbUtils.Services;


namespace Jalvavel.DbUtils.Application;

public static class DependencyInjection
{
    public static void AddApplication(this IBackend backend)
    {
        backend.AddMediatRHandler(config =>
        {
            // Only this assembly is scanned, so handlers in other assemblies need their own
            // registration.
            config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
            config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);
            if (backend.Args.UseDatabase)
                config.AddOpenBehavior(typeof(TransactionBehavior<,>), ServiceLifetime.Transient);
        });
    }
}
