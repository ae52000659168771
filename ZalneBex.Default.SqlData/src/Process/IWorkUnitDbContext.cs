/*
 * Defines the database context contract that exposes a settable WorkUnitEntity set on top of the
 * core context interfaces.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.WorkUnit;

namespace ZalneBex.Default.SqlData.Process;

public interface IWorkUnitDbContext : ZalneBex.Core.SqlData.IDbContext, ZalneBex.Core.IEntityContext {
    DbSet<WorkUnitEntity> WorkUnits { get; set; }
}
