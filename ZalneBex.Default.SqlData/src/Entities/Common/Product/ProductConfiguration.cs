/*
 * Maps the product entity to the Product table for Entity Framework Core. It sets the primary key,
 * a unique index over six columns, column names, lengths and database defaults, and links each
 * product to its unit, functional family and treatment. Several properties pair a database default
 * with the value EF treats as unset, so inserting that value lets the database supply the column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Common.Product;

sealed internal class ProductConfiguration : EntityTypeConfiguration<ProductEntity>
{
    protected override void OnConfigure(EntityTypeBuilder<ProductEntity> builder)
    {
        builder.ToTable("Product");
        // The anonymous type holds only Id, so the key is a single column.
        _ = builder.HasKey(e => new { e.Id }).HasName("PK_Product");
        // Two rows may share Code and Name only if they differ in at least one of treatment,
        // class, norm or functional family.
        _ = builder.HasIndex(e => new { e.TreatmentId, e.Code, e.Name, e.Class, e.Norm, e.FunctionalFamilyId })
            .IsUnique().HasDatabaseName("UX_Product_Onglet_Classe_Norm_TypeProduitId");

        builder.Property(e => e.Id).HasColumnName("ID").IsRequired();
        // The sentinel is null here, so a null Code is left out of the INSERT and the database
        // stores an empty string.
        builder.Property(e => e.Code).HasColumnName("CODE").HasMaxLength(31).HasDefaultValue(string.Empty).IsRequired();
        builder.Property(e => e.Name).HasColumnName("NAME").HasMaxLength(128).HasDefaultValue(string.Empty);
        builder.Property(e => e.Specification1).HasColumnName("SPECIFICATION_1").HasMaxLength(16);
        builder.Property(e => e.Specification2).HasColumnName("SPECIFICATION_2").HasMaxLength(8);
        builder.Property(e => e.Specification3).HasColumnName("SPECIFICATION_3").HasMaxLength(8);
        builder.Property(e => e.Specification4).HasColumnName("SPECIFICATION_4").HasMaxLength(8);
        builder.Property(e => e.Specification5).HasColumnName("SPECIFICATION_5").HasMaxLength(8);
        // Unknown ('K') is both the sentinel and the database default. When the value is Unknown, EF
        // omits the column on insert and the database fills in Unknown. If you change one of the
        // two, change the other as well.
        builder.Property(e => e.UnitCategory).HasColumnName("UNIT_CATEGORY")
            .HasSentinel(UnitCategoryEntity.Unknown).HasDefaultValue(UnitCategoryEntity.Unknown)
            .SetEnumAsCharConverter().IsRequired();
        builder.Property(e => e.UnitId).HasColumnName("UNIT_ID");
        // The default equals the enum's CLR default, so a product left at that status is inserted
        // through the database default with the same result.
        builder.Property(e => e.Status).HasColumnName("STATUS").HasDefaultValue(default(ProductStatusEntity)).IsRequired();
        // A weight of 0 is omitted on insert and the database fills in 0.
        builder.Property(e => e.UnitaryWeight).HasColumnName("UNITARY_WEIGHT").HasDefaultValue(0D);
        builder.Property(e => e.Class).HasColumnName("CLASS").HasMaxLength(31);
        builder.Property(e => e.Norm).HasColumnName("NORM").HasMaxLength(31);
        builder.Property(e => e.FunctionalFamilyId).HasColumnName("FUNCTIONAL_FAMILY_ID");
        builder.Property(e => e.TreatmentId).HasColumnName("ONGLET_ID");
        builder.Property(e => e.ShippingSurchargePercentage).HasColumnName("SHIPPING_SURCHARGE_PERCENTAGE");

        // Each relationship reuses a foreign key column mapped above, and each related entity
        // reaches its products through its Products collection.
        _ = builder.HasOne(d => d.Unit).WithMany(p => p.Products)
            .HasForeignKey(d => d.UnitId).HasConstraintName("FK_PRODUCT_UNITE");

        _ = builder.HasOne(d => d.FunctionalFamily).WithMany(p => p.Products)
            .HasForeignKey(d => d.FunctionalFamilyId).HasConstraintName("FK_PRODUCT_FUNCTIONAL_FAMILY");

        _ = builder.HasOne(d => d.Treatment).WithMany(p => p.Products)
            .HasForeignKey(d => d.TreatmentId).HasConstraintName("FK_PRODUCT_TREATMENT");
    }
}
