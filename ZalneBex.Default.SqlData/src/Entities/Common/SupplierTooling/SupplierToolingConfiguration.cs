/*
 * Maps the supplier-tooling link for Entity Framework Core: a key over both ids, plus relations to
 * the supplier and the tooling that each run one way only.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using System.Diagnostics.CodeAnalysis;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierTooling
{
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    internal class SupplierToolingConfiguration : EntityTypeConfiguration<SupplierToolingEntity>
    {
        public SupplierToolingConfiguration()
        {
        }

        // A row links one supplier to one of its toolings: keyed by the two ids, in its supplier's list.
        protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<SupplierToolingEntity> builder)
        {
            builder.HasKey(e => new { e.SupplierId, e.ToolingId });
            // With no navigation named here, the row carries only SupplierId; the supplier reaches
            // its rows through SupplierToolings.
            builder.HasOne<SupplierEntity>().WithMany(s => s.SupplierToolings).HasForeignKey(e => e.SupplierId);
            builder.HasOne(e => e.Tooling).WithMany().HasForeignKey(e => e.ToolingId);
        }
    }
}
