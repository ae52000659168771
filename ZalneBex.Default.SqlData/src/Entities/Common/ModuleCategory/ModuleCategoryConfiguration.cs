/*
 * Adds no rules of its own to the base EntityTypeConfiguration for ModuleCategoryEntity, because
 * its constructor is empty.
 */
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.ModuleCategory;

namespace ZalneBex.Default.SqlData.Entities.Common.ModuleCategory;

internal sealed class ModuleCategoryConfiguration : EntityTypeConfiguration<ModuleCategoryEntity>
{
    public ModuleCategoryConfiguration() {}
}
