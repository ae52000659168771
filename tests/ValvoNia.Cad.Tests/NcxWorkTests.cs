using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.NCX.Sections;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class NcxWorkTests
    {
        [Fact]
        public void RectangleWork_ReadsItsLengthAndWidth()
        {
            var work = new NcxWork();
            work.ReadFrom(new List<string> { "[WORK=1]", "TOOL_NAME=R", "CATEGORY=1", "WP_X_COORD=100", "WP_Y_COORD=50", "LENGTH=40", "WIDTH=20" });

            // LENGTH goes to the hole's width and WIDTH to its length.
            Assert.Equal(PartHoleGeometry.Rectangle, work.HoleCam3D.Geometry);
            Assert.Equal(20, work.HoleCam3D.Length, 9);
            Assert.Equal(40, work.HoleCam3D.Width, 9);
        }
    }
}
