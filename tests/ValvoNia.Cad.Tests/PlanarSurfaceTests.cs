using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class PlanarSurfaceTests
    {
        [Fact]
        public void Intersection_OfOnePlaneWrittenAtTwoScales_IsCoincide()
        {
            // x = 2 written as x - 2 = 0 and as -2x + 4 = 0.
            var p1 = new PlanarSurface(1, 0, 0, -2);
            var p2 = new PlanarSurface(-2, 0, 0, 4);

            Assert.Equal(PlaneIntersectionType.Coincide, PlanarSurface.Intersection(p1, p2, out Line3D line));
            Assert.Null(line);
        }
    }
}
