/*
 * Base for per-entity EF Core configurations. Configure only delegates to the overridable
 * OnConfigure hook, which does nothing unless a derived class fills it in.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZalneBex.Core.SqlData
{
    public abstract class CoreEntityTypeConfiguration<TEntity> : IEntityTypeConfiguration<TEntity>
        where TEntity : class, IEntity
    {
        protected virtual void OnConfigure(EntityTypeBuilder<TEntity> builder)
        {
        }

        public virtual void Configure(EntityTypeBuilder<TEntity> builder)
        {
            OnConfigure(builder);
        }
    }
}
