/*
 * Sets up the Entity Framework Core configuration for ShipmentEntity by deriving from
 * EntityTypeConfiguration; its parameterless constructor adds no mappings of its own.
 */
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using ObvaTec;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.Shipment;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Shipment;

internal sealed class ShipmentConfiguration : EntityTypeConfiguration<ShipmentEntity>
{
    public ShipmentConfiguration()
    {
    }
}
