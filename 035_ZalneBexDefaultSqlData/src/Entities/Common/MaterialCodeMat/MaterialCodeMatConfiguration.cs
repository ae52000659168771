using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat;

internal class MaterialCodeMatConfiguration
    : EntityTypeConfiguration<MaterialCodeMatEntity>
{
    /// <summary>
    /// The constructor is empty, so no mapping is added here beyond the base configuration.
    /// </summary>
    public MaterialCodeMatConfiguration()
    {
    }

    // A row links one material to one material code: keyed by the two ids, in its material's code links.
    protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<MaterialCodeMatEntity> builder)
    {
        builder.HasKey(e => new { e.MaterialId, e.MaterialCodId });
        builder.HasOne(e => e.Material).WithMany(m => m.MaterialCodeMats).HasForeignKey(e => e.MaterialId);
        builder.HasOne(e => e.MaterialCode).WithMany().HasForeignKey(e => e.MaterialCodId);
    }
}
