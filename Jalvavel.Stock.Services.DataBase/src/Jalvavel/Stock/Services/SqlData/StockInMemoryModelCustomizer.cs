using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace Jalvavel.Stock.Services.SqlData
{
    /// <summary>
    /// The model of the in-memory store: StockDbContext takes every entity configuration of the default
    /// database, and the in-memory store keeps the two stock tables of its sets (articles and thresholds)
    /// without the tables their references lead to.
    /// </summary>
    public class StockInMemoryModelCustomizer(ModelCustomizerDependencies dependencies) : ModelCustomizer(dependencies)
    {
        public override void Customize(ModelBuilder modelBuilder, DbContext context)
        {
            base.Customize(modelBuilder, context);

            foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).Distinct().ToList())
                if (entityType != typeof(StockArticleEntity) && entityType != typeof(StorageThresholdEntity))
                    modelBuilder.Ignore(entityType);
        }
    }
}
