using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData;

internal abstract class EntityTypeConfiguration<TEntity> : CoreEntityTypeConfiguration<TEntity>
    where TEntity : class, IEntity
{
    /// <summary>
    /// Adds nothing beyond the core configuration; derived configurations inherit this empty hook.
    /// </summary>
    protected override void OnConfigure(EntityTypeBuilder<TEntity> builder)
    {
    }
}
