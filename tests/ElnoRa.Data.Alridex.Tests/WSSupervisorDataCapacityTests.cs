using System.Collections.Generic;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class WSSupervisorDataCapacityTests
    {
        [Fact]
        public void A_new_capacity_tells_the_bound_displays_that_its_percentage_changed()
        {
            var row = new WSSupervisorData();
            var changed = new List<string>();
            row.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            row.Capacity = 0.5f;

            Assert.Contains("CapacityFormatted", changed);
        }
    }
}
