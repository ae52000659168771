using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.Behaviors;
using GarteVia.Core.Endpoints;

namespace Jalvavel.Cad.Application;

/// <summary>
/// Provides extension methods for registering application services in the dependency injection container.
/// </summary>
public static class DependencyInjection
{
   /// <summary>
   /// Registers application services to the specified service collection.
   /// </summary>
   /// <param name="services">The IServiceCollection to add services to.</param>
   /// <returns>The IServiceCollection with application services added.</returns>
   public static IServiceCollection RegisterSpCadApplication(
      this IServiceCollection services
   )
   {
      // Validators, handlers and endpoints are all found by scanning this same assembly, so a new
      // one is registered only if it lives here.
      services
         .AddValidatorsFromAssembly(typeof(DependencyInjection).Assembly)
         .AddMediatR(
            config =>
            {
               config.RegisterServicesFromAssembly(typeof(DependencyInjection).Assembly);
               // The validation behavior wraps every request of this assembly, running its
               // validators before the handler is reached.
               config.AddOpenBehavior(typeof(ValidationBehavior<,>), ServiceLifetime.Transient);
            }
         );

      // Endpoints are registered as IEndpoint services, from which the application maps them.
      services.AddEndpoints(typeof(DependencyInjection).Assembly);

      return services;
   }
}
