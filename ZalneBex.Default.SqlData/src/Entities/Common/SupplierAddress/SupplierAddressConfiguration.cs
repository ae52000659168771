/*
 * Maps the supplier-address link for Entity Framework Core: a composite key over both ids, a
 * relation the supplier can walk both ways and a relation to the address that only the link can
 * walk.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using System.Diagnostics.CodeAnalysis;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierAddress
{
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    internal class SupplierAddressConfiguration : EntityTypeConfiguration<SupplierAddressEntity>
    {
        public SupplierAddressConfiguration()
        {
        }

        // A row links one supplier to one of its addresses: keyed by the two ids, in its supplier's list.
        protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<SupplierAddressEntity> builder)
        {
            // The pair is the primary key, so the same supplier and address can be linked only
            // once.
            builder.HasKey(e => new { e.SupplierId, e.AddressId });
            builder.HasOne(e => e.Supplier).WithMany(s => s.SupplierAddresses).HasForeignKey(e => e.SupplierId);
            builder.HasOne(e => e.Address).WithMany().HasForeignKey(e => e.AddressId);
        }
    }
}
