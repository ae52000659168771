/*
 * Registers the application layer: MediatR handlers and FluentValidation validators from the
 * executing assembly, a transient validation pipeline behavior, a transaction behavior only when
 * the backend's database flag is true, and image services using the backend's image and temporary
 * directories.
 */
using System.Reflection;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData.Behaviors;
using Jalvavel.Process.Services.Images;

namespace Jalvavel.Process.Application;

public static class DependencyInjection
{
    public static IServiceCollection AddApplication(this IServiceCollection services, IBackend backend)
    {
        services.AddMediatR(config =>
        {
            config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
            // Registered first, so validation wraps the transaction behavior and runs before any
            // transaction starts.
            config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);

            if (backend.Args.UseDatabase == true)
            {
                config.AddOpenBehavior(typeof(TransactionBehavior<,>), ServiceLifetime.Transient);
            }
        });

        services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());

        services.AddImagesServices(backend.ImageDirectory, backend.ImageTempDirectory);

        return services;
    }
}
