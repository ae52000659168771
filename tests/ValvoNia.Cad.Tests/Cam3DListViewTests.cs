using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// The bound list of views that the tooling grids show.
    /// </summary>
    public class Cam3DListViewTests
    {
        [Fact]
        public void RemoveAt_TakesOutOnlyThatItem()
        {
            var first = new PartHole(PartHoleGeometry.Circle) { Diameter = 10 };
            var second = new PartHole(PartHoleGeometry.Circle) { Diameter = 20 };
            var third = new PartHole(PartHoleGeometry.Circle) { Diameter = 30 };
            var view = new PartToolingsView(new List<PartTooling> { first, second, third });

            view.RemoveAt(0);

            Assert.Equal(new PartTooling[] { second, third }, view);
        }
    }
}
