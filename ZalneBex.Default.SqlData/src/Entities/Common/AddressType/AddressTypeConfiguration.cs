/*
 * Binds AddressTypeEntity to its base entity type configuration, with no mapping settings of its
 * own.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.AddressType;

namespace ZalneBex.Default.SqlData.Entities.Common.AddressType;

internal sealed class AddressTypeConfiguration : EntityTypeConfiguration<AddressTypeEntity>
{
    public AddressTypeConfiguration()
    {
    }
}
