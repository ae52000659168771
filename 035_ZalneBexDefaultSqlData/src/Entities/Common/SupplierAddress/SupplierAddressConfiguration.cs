using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using System.Diagnostics.CodeAnalysis;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierAddress
{
    /// <summary>
    /// Empty configuration: the address entity is mapped only by the base configuration and
    /// conventions until rules are added here.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    internal class SupplierAddressConfiguration : EntityTypeConfiguration<SupplierAddressEntity>
    {
        public SupplierAddressConfiguration()
        {
        }
    }
}
