/*
 * Adds no rules of its own to the base EntityTypeConfiguration for ModuleFunctionEntity, because
 * its constructor is empty.
 */
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.ModuleFunction;

namespace ZalneBex.Default.SqlData.Entities.Common.ModuleFunction;

internal sealed class ModuleFunctionConfiguration : EntityTypeConfiguration<ModuleFunctionEntity>
{
    public ModuleFunctionConfiguration() {}
}
