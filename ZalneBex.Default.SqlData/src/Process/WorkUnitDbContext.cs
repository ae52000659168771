/*
 * EF Core context that exposes the WorkUnits set and inherits its mapping and auditing from
 * BaseDbContext.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.WorkUnit;

namespace ZalneBex.Default.SqlData.Process;

public class WorkUnitDbContext(DbContextOptions<WorkUnitDbContext> options, IDbInfo dbInfo) : BaseDbContext(options, dbInfo), IWorkUnitDbContext
{
    public virtual DbSet<WorkUnitEntity> WorkUnits { get; set; }

    /// <summary>
    /// Empty and skips the base implementation, so configuration comes from the injected options.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {

    }
}
