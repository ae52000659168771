/*
 * Declares the Entity Framework configuration for EnumEntity; the empty constructor adds no
 * settings of its own.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Enum;

namespace ZalneBex.Default.SqlData.Entities.Common.Enum;

internal sealed class EnumConfiguration : EntityTypeConfiguration<EnumEntity>
{
    public EnumConfiguration()
    {

    }
}
