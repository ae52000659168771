/*
 * Adds nothing to the base EntityTypeConfiguration for MaterialEntity, since its constructor is
 * empty.
 */
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Material;

namespace ZalneBex.Default.SqlData.Entities.Common.Material;

internal sealed class MaterialConfiguration : EntityTypeConfiguration<MaterialEntity>
{
    public MaterialConfiguration() {}
}
