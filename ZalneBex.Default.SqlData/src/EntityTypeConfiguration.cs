using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData;

internal abstract class EntityTypeConfiguration<TEntity> : CoreEntityTypeConfiguration<TEntity>
    where TEntity : class, IEntity
{
    private Action<EntityTypeBuilder<TEntity>> _configureEntity;

    /// <summary>
    /// Keeps the mapping that a derived configuration's constructor hands in; OnConfigure applies it.
    /// </summary>
    protected void ConfigureEntity(Action<EntityTypeBuilder<TEntity>> configure)
    {
        _configureEntity = configure;
    }

    /// <summary>
    /// Applies the mapping handed to ConfigureEntity, if any; derived configurations that override this hook map
    /// their entity themselves.
    /// </summary>
    protected override void OnConfigure(EntityTypeBuilder<TEntity> builder)
    {
        _configureEntity?.Invoke(builder);
    }
}
