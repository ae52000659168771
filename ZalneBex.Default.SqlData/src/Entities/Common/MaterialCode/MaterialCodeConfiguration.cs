/*
 * Entity Framework type configuration for material code entities, whose constructor adds no
 * settings of its own.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.SqlData.Entities.Common;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCode;

internal partial class MaterialCodeConfiguration : EntityTypeConfiguration<MaterialCodeEntity>
{
    public MaterialCodeConfiguration()
    {

    }
}
