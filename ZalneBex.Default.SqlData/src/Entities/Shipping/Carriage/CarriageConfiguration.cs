/*
 * Maps the carriage entity to the "Carriages" table by overriding the configuration hook of a
 * shared base class.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.Carriage;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Carriage;

sealed class CarriageConfiguration : EntityTypeConfiguration<CarriageEntity>
{
    /// <summary>
    /// This override sets only the table name and configures no columns, keys or relationships.
    /// </summary>
    protected override void OnConfigure(EntityTypeBuilder<CarriageEntity> builder)
    {
        builder.ToTable("Carriages");
    }
}
