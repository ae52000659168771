using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Jalvavel.Analysis.Services.SqlData.InMemory;

/// <summary>
/// The model of the in-memory store: AnalysisDbContext takes every entity configuration of the default database, and
/// the in-memory store keeps the ten tables of its sets without the tables their references lead to.
/// </summary>
public class AnalysisInMemoryModelCustomizer(ModelCustomizerDependencies dependencies) : ModelCustomizer(dependencies)
{
    public override void Customize(ModelBuilder modelBuilder, DbContext context)
    {
        base.Customize(modelBuilder, context);

        var kept = context.GetType().GetProperties()
            .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
            .Select(p => p.PropertyType.GetGenericArguments()[0]).ToHashSet();
        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).Distinct().ToList())
            if (!kept.Contains(entityType))
                modelBuilder.Ignore(entityType);
    }
}
