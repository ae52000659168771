using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class WSSupervisorDataTests
    {
        [Fact]
        public void A_supervision_row_shows_its_capacity_and_blade_life_once_known()
        {
            var row = new WSSupervisorData();
            Assert.Equal(string.Empty, row.CapacityFormatted);

            row.Capacity = 0.75f;
            row.BladeMaxLife = 90061;

            Assert.Equal(75f.ToString() + "%", row.CapacityFormatted);
            Assert.Equal("25:01:01", row.BladeMaxLifeFormatted);
        }
    }
}
