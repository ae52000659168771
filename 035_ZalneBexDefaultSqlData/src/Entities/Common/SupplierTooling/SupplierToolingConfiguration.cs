using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using System.Diagnostics.CodeAnalysis;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierTooling
{
    /// <summary>
    /// Empty configuration: no mapping rules are added here, so this entity keeps whatever the base
    /// configuration and conventions give it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    internal class SupplierToolingConfiguration : EntityTypeConfiguration<SupplierToolingEntity>
    {
        public SupplierToolingConfiguration()
        {
        }
    }
}
