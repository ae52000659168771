/*
 * Registers WorkUnitEntity with an empty configuration, so the entity gets only what the base
 * EntityTypeConfiguration applies.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.WorkUnit;

namespace ZalneBex.Default.SqlData.Entities.WorkUnit;

internal class WorkUnitConfiguration : EntityTypeConfiguration<WorkUnitEntity>
{
}
