using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.PaintingTooling;

/// <summary>
/// Paint tooling uses the default mapping of the base configuration.
/// </summary>
internal class PaintingToolingConfiguration : EntityTypeConfiguration<PaintingToolingEntity>
{
    public PaintingToolingConfiguration()
    {
    }

}
