using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class Triangle3DTests
    {
        [Fact]
        public void MidPoint_IsTheCentroid()
        {
            var triangle = new Triangle3D(new Point3D(0, 0, 0), new Point3D(3, 0, 0), new Point3D(0, 3, 0));

            Assert.True(triangle.MidPoint == new Point3D(1, 1, 0));
        }
    }
}
