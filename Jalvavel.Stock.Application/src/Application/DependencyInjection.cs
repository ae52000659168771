using FluentValidation;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.SqlData.Behaviors;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.HttpServices;
using System.Linq;
using System.Reflection;

namespace Jalvavel.Stock.Application;

public static class DependencyInjection
{
    /// <summary>
    /// The stock application layer as the API program joins it: handlers, behaviors and validators of this
    /// assembly, the DTO mappers of the HTTP services, the NormeLin clients that the stock services call and this
    /// assembly's endpoints.
    /// </summary>
    public static IServiceCollection AddStockApplicationLayer(this IServiceCollection services, IBackend backend)
    {
        services.AddApplicationServices(backend);
        services.AddAutoMapper(typeof(HttpServices.AssemblyRef).Assembly);
        services.AddHttpServices(typeof(NormeLin.HttpServices.AssemblyRef).Assembly);
        // 154's template and validation-export services, which the template handlers take (nothing else registered them).
        services.AddDataValidators(typeof(HttpServices.AssemblyRef).Assembly);
        services.AddEndpoints(Assembly.GetExecutingAssembly());
        return services;
    }

    public static void AddApplicationServices(this IServiceCollection services, IBackend backend)
    {
        services.AddAutoMapper(Assembly.GetExecutingAssembly());
        services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());
        services.AddMediatR(config =>
        {
            config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
            // Behaviors wrap handlers in the order they are registered, so validation runs outside
            // any transaction.
            config.AddOpenBehavior(typeof(ValidationBehavior<,>));
            if (backend.Args.UseDatabase)
            {
                // Transactions are only added when a database is used.
                config.AddOpenBehavior(typeof(TransactionBehavior<,>));
            }
        });
        var interfaceType = typeof(ISaveIdData);
        // Every concrete ISaveIdData type in the HTTP services assembly (the DTOs) gets a scoped
        // ISaveIdDtoValidator<T> that resolves to SaveIdDtoValidator<T>.
        var validatorTypes = typeof(HttpServices.AssemblyRef).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && !t.IsInterface && interfaceType.IsAssignableFrom(t));
        foreach (var validatorType in validatorTypes.ToList())
        {
            var genericType = typeof(ISaveIdDtoValidator<>).MakeGenericType(validatorType);
            var concreteType = typeof(SaveIdDtoValidator<>).MakeGenericType(validatorType);
            services.AddScoped(genericType, concreteType);
        }
    }
}
