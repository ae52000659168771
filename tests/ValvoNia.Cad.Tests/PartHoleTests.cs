using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class PartHoleTests
    {
        [Fact]
        public void Nibble_RectangleWithARoundTool_StepsByTheHitLessItsRoundEnds()
        {
            // Rectangle 40 x 10 with corners of 10 (outer 50 x 20), punched by a 20 x 10 tool
            // with ends of 5: hits step 15 along, 5 across, so 3 rows of 3.
            var hole = new PartHole(PartHoleGeometry.Rectangle) { Length = 40, Width = 10, Diameter = 10 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(0, 0, 0));

            Assert.Equal(9, hole.Nibble(0.5, 20, 10, 5).Count);
        }
    }
}
