using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class Scale3DTests
    {
        [Fact]
        public void ScaleAboutAFixedPoint_KeepsThatPointInPlace()
        {
            var segment = new Segment3D(new Point3D(1, 1, 1), new Point3D(2, 1, 1));

            segment.Scale(new Point3D(1, 1, 1), 2);

            Assert.True(segment.StartPoint == new Point3D(1, 1, 1));
            Assert.True(segment.EndPoint == new Point3D(3, 1, 1));
        }
    }
}
