/*
 * Tells Entity Framework Core how stock articles are stored: the table, primary key, a unique
 * index over six reference columns, column names and lengths, and foreign keys to profile,
 * material, treatment, painting, product and part. OnConfigure overrides the base configuration
 * class and applies every setting to the builder it is given.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

internal sealed class StockArticleConfiguration : EntityTypeConfiguration<StockArticleEntity>
{
    /// <summary>The table and its key column as other queries name them (the key qualified, as it sits beside joined tables).</summary>
    internal const string TableName = "StockArticle";
    internal const string Id = "StockArticle.Id";

    protected override void OnConfigure(EntityTypeBuilder<StockArticleEntity> builder)
    {
        // The table name is written out here rather than taken from TableName, so renaming the
        // table means changing both, plus the prefix in Id.
        builder.ToTable("StockArticle");
        builder.HasKey(x => new { x.Id }).HasName("PK_StockArticle");
        // No two articles may share the same combination of the six reference ids; the database
        // rejects a duplicate when it is saved.
        builder.HasIndex(x => new { x.ProfileId, x.MaterialId, x.TreatmentId, x.PaintingId, x.ProductId, x.PartId }).HasDatabaseName("IX_ProfileMaterialTreatmentPaintingProductPart").IsUnique();

        builder.Property(x => x.Id).HasColumnName("Id").IsRequired();
        // These columns get no IsRequired, so whether they accept null follows the property types.
        builder.Property(x => x.ProfileId).HasColumnName("ProfileId");
        builder.Property(x => x.MaterialId).HasColumnName("MaterialId");
        builder.Property(x => x.TreatmentId).HasColumnName("TreatmentId");
        builder.Property(x => x.PaintingId).HasColumnName("PaintingId");
        builder.Property(x => x.ProductId).HasColumnName("ProductId");
        builder.Property(x => x.PartId).HasColumnName("PartId");
        builder.Property(x => x.ValuationUnitId).HasColumnName("ValuationUnitId");
        builder.Property(x => x.Name).HasColumnName("Name").HasMaxLength(128).IsRequired();
        builder.Property(x => x.ExternalKey).HasColumnName("ExternalKey").HasMaxLength(128);

        // Each relationship makes the article the dependent side, pairs it with the referenced
        // entity's StockArticles collection, and gives the foreign key a fixed constraint name.
        builder.HasOne(x => x.Profile).WithMany(z => z.StockArticles).HasForeignKey(x => x.ProfileId).HasConstraintName("FK_StockArticle_Profileにより_ProfileId");
        builder.HasOne(x => x.Material).WithMany(z => z.StockArticles).HasForeignKey(x => x.MaterialId).HasConstraintName("FK_StockArticle_Materialにより_MaterialId");
        builder.HasOne(x => x.Treatment).WithMany(z => z.StockArticles).HasForeignKey(x => x.TreatmentId).HasConstraintName("FK_StockArticle_Treatmentにより_TreatmentId");
        builder.HasOne(x => x.Painting).WithMany(z => z.StockArticles).HasForeignKey(x => x.PaintingId).HasConstraintName("FK_StockArticle_Paintingにより_PaintingId");
        builder.HasOne(x => x.Product).WithMany(z => z.StockArticles).HasForeignKey(x => x.ProductId).HasConstraintName("FK_StockArticle_Productにより_ProductId");
        builder.HasOne(x => x.Part).WithMany(z => z.StockArticles).HasForeignKey(x => x.PartId).HasConstraintName("FK_StockArticle_Partにより_PartId");
    }
}
