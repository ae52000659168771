using NormeLin.Plm.Ship.CarriageVehicle;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CarriageVehicleRowTests
    {
        [Fact]
        public void The_vehicle_id_can_be_edited_and_the_looked_up_vehicle_values_cannot()
        {
            var row = new CarriageVehicle_Row();

            Assert.False(row.IsReadOnlyProperty("VHC_ID"));
            Assert.False(row.IsReadOnlyProperty("CAR_ID"));
            Assert.True(row.IsReadOnlyProperty("VHC_NAM"));
            Assert.True(row.IsReadOnlyProperty("vhc_imm2"));
        }
    }
}
