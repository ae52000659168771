using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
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
}
