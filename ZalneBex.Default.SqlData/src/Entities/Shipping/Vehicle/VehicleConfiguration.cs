/*
 * Supplies no mapping of its own for the vehicle entity: the constructor is empty, so any
 * configuration comes from the EntityTypeConfiguration base.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.Vehicle;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Vehicle;
internal class VehicleConfiguration : EntityTypeConfiguration<VehicleEntity>
{
    public VehicleConfiguration()
    {

    }
}
