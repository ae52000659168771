using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Services
{
    /// <summary>
    /// The stock data layer for a run without SQL Server: its article and threshold rules (the shared and
    /// entity validators of this assembly). The in-memory StockDbContext and the database services join
    /// here once they are in the build (see the project's not-yet block).
    /// </summary>
    public static class StockSqlInMemoryMocking
    {
        public static IServiceCollection AddStockSqlInMemoryMocking(this IServiceCollection services)
        {
            services.AddValidatorsFromAssembly(typeof(StockArticleSharedValidator).Assembly);
            return services;
        }
    }
}
