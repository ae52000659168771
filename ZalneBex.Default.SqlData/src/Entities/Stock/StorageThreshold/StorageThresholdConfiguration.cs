/*
 * Maps the storage threshold entity onto its SQL table through Entity Framework Core's fluent API,
 * and exposes the table and column names as constants for hand-written SQL. OnConfigure sets the
 * key, the columns, a unique index and four foreign keys. Article and company are required, while
 * storage and location are left optional. At most one threshold row may exist per article,
 * company, storage, location and dimension combination.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold
{
    internal sealed class StorageThresholdConfiguration() : EntityTypeConfiguration<StorageThresholdEntity>
    {
        /// <summary>The table, its alias in joins, and the columns the repository's SQL names (as mapped below).</summary>
        internal const string TableName = "StorageThreshold";
        /// <summary>
        /// These literals repeat the strings passed to ToTable and HasColumnName below, so renaming
        /// a column in only one place leaves the repository's SQL pointing at a name the mapping no
        /// longer uses.
        /// </summary>
        internal const string TableAlias = "ST";
        internal const string Id = "Id";
        internal const string StockArticleId = "StockArticleId";
        internal const string CompanyId = "CompanyId";

        protected override void OnConfigure(EntityTypeBuilder<StorageThresholdEntity> builder)
        {
            builder.ToTable("StorageThreshold");

            builder
                .HasKey(storageThreshold => storageThreshold.Id)
                .HasName("StorageThresholdPk");

            builder
                .Property(storageThreshold => storageThreshold.Id)
                .HasColumnName("Id")
                .IsRequired();

            builder
                .Property(storageThreshold => storageThreshold.StockArticleId)
                .HasColumnName("StockArticleId")
                .IsRequired();

            builder
                .Property(storageThreshold => storageThreshold.CompanyId)
                .HasColumnName("CompanyId")
                .IsRequired();

            // Unlike the article and company columns, StorageId and LocationId get no IsRequired,
            // and their relationships below are not marked required.
            builder
                .Property(storageThreshold => storageThreshold.StorageId)
                .HasColumnName("StorageId");

            builder
                .Property(storageThreshold => storageThreshold.LocationId)
                .HasColumnName("LocationId");

            // The database default of 0 matches the CLR default of a double, so a threshold saved
            // without dimensions stores Length 0 and Width 0 either way.
            builder
                .Property(storageThreshold => storageThreshold.Length)
                .HasColumnName("Length")
                .HasDefaultValue(0d);

            builder
                .Property(storageThreshold => storageThreshold.Width)
                .HasColumnName("Width")
                .HasDefaultValue(0d);

            builder
                .Property(storageThreshold => storageThreshold.Minimum)
                .HasColumnName("Minimum");

            builder
                .Property(storageThreshold => storageThreshold.Maximum)
                .HasColumnName("Maximum");

            // Dimensions are part of the key, so one article can hold separate thresholds per
            // size. For example, two rows for the same article, company, storage and location,
            // both left at Length 0 and Width 0, collide here and the second insert fails.
            builder
                .HasIndex(storageThreshold => new
                {
                    storageThreshold.StockArticleId,
                    storageThreshold.CompanyId,
                    storageThreshold.StorageId,
                    storageThreshold.LocationId,
                    storageThreshold.Length,
                    storageThreshold.Width
                })
                .IsUnique()
                .HasDatabaseName("IX_StorageThreshold_ArticleCompanyStorageLocationDimensions");

            // NoAction means deleting a company that thresholds still reference is rejected by the
            // database rather than cascading, so those thresholds must be removed first; the other
            // three relationships behave the same way.
            builder
                .HasOne(storageThreshold => storageThreshold.Company)
                .WithMany()
                .HasForeignKey(storageThreshold => storageThreshold.CompanyId)
                .HasConstraintName("FK_StorageThreshold_CompanyId")
                .OnDelete(DeleteBehavior.NoAction)
                .IsRequired();

            // Only this relationship names an inverse collection, so an article's thresholds are
            // reachable through its Thresholds navigation.
            builder
                .HasOne(storageThreshold => storageThreshold.StockArticle)
                .WithMany(stockArticle => stockArticle.Thresholds)
                .HasForeignKey(storageThreshold => storageThreshold.StockArticleId)
                .HasConstraintName("FK_StorageThreshold_StockArticleId")
                .OnDelete(DeleteBehavior.NoAction)
                .IsRequired();

            builder
                .HasOne(storageThreshold => storageThreshold.Storage)
                .WithMany()
                .HasForeignKey(storageThreshold => storageThreshold.StorageId)
                .HasConstraintName("FK_StorageThreshold_StorageId")
                .OnDelete(DeleteBehavior.NoAction);

            builder
                .HasOne(storageThreshold => storageThreshold.Location)
                .WithMany()
                .HasForeignKey(storageThreshold => storageThreshold.LocationId)
                .HasConstraintName("FK_StorageThreshold_LocationId")
                .OnDelete(DeleteBehavior.NoAction);
        }
    }
}
