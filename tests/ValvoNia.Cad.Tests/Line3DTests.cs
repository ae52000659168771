using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Crossing points of infinite 3D lines.
    /// </summary>
    public class Line3DTests
    {
        [Fact]
        public void Intersection_OfTwoCrossingDiagonals_GivesTheirCommonPoint()
        {
            var first = new Line3D(0, 0, 0, 2, 2, 2);
            var second = new Line3D(2, 0, 0, 0, 2, 2);

            Assert.Equal(LineIntersectionType.UniquePoint, Line3D.Intersection(first, second, out Point3D p));
            Assert.Equal(1.0, p.X, 6);
            Assert.Equal(1.0, p.Y, 6);
            Assert.Equal(1.0, p.Z, 6);
        }
    }
}
