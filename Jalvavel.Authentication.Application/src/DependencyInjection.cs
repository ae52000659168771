/*
 * Registers this assembly's request handlers with the backend and wraps each request in a
 * validation behavior, plus a transaction behavior only when the backend arguments enable a
 * database; it returns the same backend so calls can chain.
 */
using System.Reflection;
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData.Behaviors;

namespace Jalvavel.Authentication.Application;

public static class DependencyInjection
{
    public static IBackend AddApplicationDi(this IBackend backend)
    {
        backend.RegisterServices(
            config =>
            {
                config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
                config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);

                // Registered after validation and only with a database, so without one requests
                // run with no transaction behavior.
                if (backend.Args.UseDatabase)
                    config.AddOpenBehavior(typeof(TransactionBehavior<,>), ServiceLifetime.Transient);
            }
        );

        return backend;
    }
}
