/*
 * Adds nothing to the base EntityTypeConfiguration for ModuleEntity, since its constructor is
 * empty.
 */
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Module;

namespace ZalneBex.Default.SqlData.Entities.Common.Module;

internal sealed class ModuleConfiguration : EntityTypeConfiguration<ModuleEntity>
{
    public ModuleConfiguration() {}
}
