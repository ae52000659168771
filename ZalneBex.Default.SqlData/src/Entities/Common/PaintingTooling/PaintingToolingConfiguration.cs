using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.PaintingTooling;

/// <summary>
/// Paint tooling uses the default mapping of the base configuration; a row is the link of one painting and one tooling,
/// keyed by the two ids, and belongs to its painting's PaintingToolings (as the treatment tooling configuration).
/// </summary>
internal class PaintingToolingConfiguration : EntityTypeConfiguration<PaintingToolingEntity>
{
    public PaintingToolingConfiguration()
    {
    }

    protected override void OnConfigure(EntityTypeBuilder<PaintingToolingEntity> builder)
    {
        builder.HasKey(e => new { e.PaintingId, e.ToolingId });
        builder.HasOne(e => e.Painting).WithMany(p => p.PaintingToolings).HasForeignKey(e => e.PaintingId);
        builder.HasOne(e => e.Tooling).WithMany().HasForeignKey(e => e.ToolingId);
    }
}
