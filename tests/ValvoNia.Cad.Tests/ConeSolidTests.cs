using Jalvavel.Graphics.Solids;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // The bounding solid of a cone.
    public class ConeSolidTests
    {
        [Fact]
        public void GetBoundingBox_LiesOnTheSideTheConeGrows()
        {
            var cone = new ConeSolid { Center = new Point3D(0, 0, 0), Direction = new Vector3D(0, 0, 1), BottomRadius = 10, TopRadius = 5, Height = 50 };

            var box = cone.GetBoundingBox();

            Assert.Equal(0, box.BoxMin.Z, 6);
            Assert.Equal(50, box.BoxMax.Z, 6);
        }
    }
}
