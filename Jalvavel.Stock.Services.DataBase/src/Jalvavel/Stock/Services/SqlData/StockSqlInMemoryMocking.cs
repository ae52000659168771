using FluentValidation;
using GarteVia.Core.Services.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.Services.SqlData;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace Jalvavel.Stock.Services
{
    /// <summary>
    /// The stock data layer for a run without SQL Server (the program's --useDb): StockDbContext on an EF Core
    /// in-memory database, its unit of work, repositories that query it through LINQ (the SQL repositories send
    /// SQL Server text), the entity mappers, the article and threshold rules and the two database services,
    /// registered as AddStockServices registers them.
    /// </summary>
    public static class StockSqlInMemoryMocking
    {
        public static IServiceCollection AddStockSqlInMemoryMocking(this IServiceCollection services)
        {
            services.AddValidatorsFromAssembly(typeof(StockArticleSharedValidator).Assembly);

            // The database information of the request (its signed-in user stamps what is saved), as the SQL backends
            // register it; one named in-memory store, so every scope of the program sees the same articles.
            services.TryAddScoped<IDbInfo, DbInfo>();
            services.AddDbContext<StockDbContext>(options => options.UseInMemoryDatabase("Stock")
                .ReplaceService<Microsoft.EntityFrameworkCore.Infrastructure.IModelCustomizer, StockInMemoryModelCustomizer>());
            services.AddScoped<IDbContext>(serviceProvider => serviceProvider.GetRequiredService<StockDbContext>());
            services.AddScoped<IUnitOfWork, SqlUnitOfWork>();
            services.AddScoped<IStockArticleRepository, StockArticleInMemoryRepository>();
            services.AddScoped<IStorageThresholdRepository, StorageThresholdInMemoryRepository>();
            services.AddAutoMapper(typeof(StockArticleEntityMapper).Assembly);

            services.AddStockService<DbStockArticleService, StockArticleLink, StockArticle, StockArticleEntity>();
            services.AddStockService<DbStorageThresholdService, StorageThresholdLink, StorageThreshold, StorageThresholdEntity>();
            return services;
        }
    }
}
