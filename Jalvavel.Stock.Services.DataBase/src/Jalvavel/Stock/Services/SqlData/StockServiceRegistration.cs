using Microsoft.Extensions.DependencyInjection;
using Jalvavel.Stock.Services.DataBase;
using ZalneBex.Core;

namespace Jalvavel.Stock.Services
{
    /// <summary>
    /// AddStockService, which AddStockServices calls for each database service: the service, scoped, under
    /// itself and under each of its IDb*Service interfaces, so that the handlers and the other service find it.
    /// </summary>
    public static class StockServiceRegistration
    {
        public static IServiceCollection AddStockService<TService, TLink, TModel, TEntity>(this IServiceCollection services)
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
}
