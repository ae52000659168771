/*
 * Registers this application's services on an IServiceCollection through the callback passed to
 * AddBackend with ApiArgs, where backend.Args supplies the database switch and program name.
 * MediatR handlers are scanned from the executing assembly, alongside HTTP services and a scoped
 * authorization relay.
 */
using System.Reflection;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Jalvavel.Authorization.Services;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Behaviors;

namespace Jalvavel.Authorization.Application;

/// <summary>
/// Extensions to register classes in DI container
/// </summary>
public static class DependencyInjection
{
    /// <summary>
    /// Registers application services
    /// </summary>
    /// <param name="services">Container instance</param>
    /// <returns>Container instance</returns>
    public static IServiceCollection AddApplicationServices(this IServiceCollection services)
    {
        services.AddBackend<ApiArgs>(backend =>
        {
            services.AddMediatR(config =>
            {
                config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
                config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);
                // Added after validation, so in MediatR's pipeline the validation behavior wraps
                // it and runs before any transaction behavior; without UseDatabase no transaction
                // behavior is registered.
                if(backend.Args.UseDatabase)
                    config.AddOpenBehavior(typeof(TransactionBehavior<,>), ServiceLifetime.Transient);
            });
            services.AddSpHttpServices(programName: backend.Args.ProgramName);
            services.AddScoped<IAuthorizationInformationRelay, AuthorizationInformationRelay>();
        });
        return services;
    }
}
