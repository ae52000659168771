/*
 * An empty EntityTypeConfiguration for VehicleClassEntity: it adds no mapping, so its behaviour
 * comes wholly from the base class.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace ZalneBex.Default.SqlData.Entities.Shipping.VehicleClass
{
    internal class VehicleClassConfiguration : EntityTypeConfiguration<VehicleClassEntity>
    {
    }
}
