using Microsoft.Extensions.DependencyInjection;
using NormeLin.Services.DataBase;
using ZalneBex.Core;

namespace NormeLin.Services;

public static class DataServiceRegistration
{
    /// <summary>
    /// Registers a database service once per scope, under its class and under each of its service interfaces.
    /// </summary>
    public static IServiceCollection AddDataService<TService, TLink, TEntity>(this IServiceCollection services)
        where TService : class, IDbDomainService<TEntity, TLink>
        where TLink : class, IDomainLink
        where TEntity : class, IEntity
    {
        services.AddScoped<TService>();
        foreach (var serviceInterface in typeof(TService).GetInterfaces()
                     .Where(i => typeof(IDbDomainService).IsAssignableFrom(i) && i != typeof(IDbDomainService) && i != typeof(IDbIdDomainService)))
            services.AddScoped(serviceInterface, serviceProvider => serviceProvider.GetRequiredService<TService>());
        return services;
    }
}
