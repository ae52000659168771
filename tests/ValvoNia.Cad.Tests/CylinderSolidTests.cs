using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class CylinderSolidTests
    {
        [Fact]
        public void Bounds_ReachTheRadiusFromTheAxis()
        {
            var cylinder = new CylinderSolid(6, 10, new Point3D(1, 1, 0));

            Assert.True(cylinder.Min == new Point3D(-5, -5, 0));
            Assert.True(cylinder.Max == new Point3D(7, 7, 10));
        }
    }
}
