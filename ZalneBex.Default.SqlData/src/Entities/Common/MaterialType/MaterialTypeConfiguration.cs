/*
 * Sealed Entity Framework type configuration for material type entities, whose constructor adds no
 * settings of its own.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialType;
using ZalneBex.Default.SqlData.Entities.Common;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialType;

internal sealed class MaterialTypeConfiguration : EntityTypeConfiguration<MaterialTypeEntity>
{
    public MaterialTypeConfiguration()
    {

    }
}
