using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierCompany;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierCompany;

/// <summary>
/// Registers no mapping of its own. Rules added in the constructor apply only to this entity type.
/// </summary>
[ExcludeFromCodeCoverage]
[UsedImplicitly]
internal sealed class SupplierCompanyConfiguration : EntityTypeConfiguration<SupplierCompanyEntity>
{
    public SupplierCompanyConfiguration()
    {
    }

    // A row links one supplier to one of its companies: keyed by the two ids, in its supplier's list.
    protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<SupplierCompanyEntity> builder)
    {
        builder.HasKey(e => new { e.SupplierId, e.CompanyId });
        builder.HasOne<SupplierEntity>().WithMany(s => s.SupplierCompanies).HasForeignKey(e => e.SupplierId);
        builder.HasOne(e => e.Company).WithMany().HasForeignKey(e => e.CompanyId);
    }
}
