/*
 * Builds the EF Core model from this assembly's entity configurations and stamps audit data, with
 * the user taken from dbInfo, on tracked IEntity entries.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Extensions;

namespace ZalneBex.Default.SqlData;

public abstract class BaseDbContext(DbContextOptions options, IDbInfo dbInfo) : CoreDbContext(options, dbInfo)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        // Applied after the base model, so these configurations come last.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(BaseDbContext).Assembly);
    }

    protected override void ApplyAuditInformation()
    {
        // One local timestamp is shared by every entry in this pass.
        var now = DateTime.Now;

        UserEntity applyUser = null!;
        // A null or negative id such as -1 leaves the user null; otherwise the user is a stub with
        // only its Id set.
        if (dbInfo.UserId is not null && dbInfo.UserId.Value > -1)
        {
            applyUser = new UserEntity
            {
                Id = dbInfo.UserId.Value
            };
        }

        foreach (var entry in ChangeTracker.Entries())
        {
            if (entry.Entity is IEntity entity)
            {
                if (entry.State == EntityState.Added)
                {
                    entity.SetCreationInfos(now, applyUser);
                }

                // Added entries get both stamps, while Deleted and Unchanged ones get neither.
                if (entry.State == EntityState.Added || entry.State == EntityState.Modified)
                {
                    entity.SetModificationInfo(now, applyUser);
                }
            }
        }
    }
}
