using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat;

internal class MaterialCodeMatConfiguration
    : EntityTypeConfiguration<MaterialCodeMatEntity>
{
    // The table and the id column that the repository's own SQL reads (chosen: the table after the entity, as
    // StockArticle's and StorageThreshold's; the id is the material's, which GetForMaterials looks up).
    internal const string tableName = "MaterialCodeMat";

    internal const string idName = "MaterialId";

    /// <summary>
    /// The constructor is empty, so no mapping is added here beyond the base configuration.
    /// </summary>
    public MaterialCodeMatConfiguration()
    {
    }

    // A row links one material to one material code: keyed by the two ids, in its material's code links.
    protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<MaterialCodeMatEntity> builder)
    {
        builder.ToTable(tableName);
        builder.HasKey(e => new { e.MaterialId, e.MaterialCodId });
        builder.HasOne(e => e.Material).WithMany(m => m.MaterialCodeMats).HasForeignKey(e => e.MaterialId);
        builder.HasOne(e => e.MaterialCode).WithMany().HasForeignKey(e => e.MaterialCodId);
    }
}
