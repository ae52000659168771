/*
 * Maps the painting entity using only the base configuration's defaults.
 */
using ZalneBex.Default.Entities.Common.Painting;

namespace ZalneBex.Default.SqlData.Entities.Common.Painting;

internal sealed class PaintingConfiguration : EntityTypeConfiguration<PaintingEntity>
{

    public PaintingConfiguration()
    {
    }
}
