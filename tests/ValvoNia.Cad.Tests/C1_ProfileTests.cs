using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class C1_ProfileTests
    {
        [Fact]
        public void GetThickness_AddsTheCornerOnlyNearTheOtherLeg()
        {
            // h = 200, b = 80, a = 6, r = 8: the web lies at Z = 34..40, the flanges at |Y| = 94..100.
            var channel = new C1_Profile(200, 80, 6, 8);

            Assert.Equal(14, channel.GetThickness(new Point3D(500, 90, 40), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(6, channel.GetThickness(new Point3D(500, 0, 40), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(6, channel.GetThickness(new Point3D(500, 100, -30), 0, PartPlane.TopFlange, true), 6);
            Assert.Equal(14, channel.GetThickness(new Point3D(500, 100, 35), 0, PartPlane.TopFlange, true), 6);
        }

        [Fact]
        public void WebFaceThicknessToolings_LieOnTheWeb()
        {
            // b = 80 and a = 6: the web's outer face is at Z = 40 and its inner face at Z = 34.
            var channel = new C1_Profile(200, 80, 6, 8);

            Assert.All(channel.GetToolingFaces(1000, 0, PartPlane.FrontWeb, ToolingSolidType.FaceThicknessTooling), f => Assert.Equal(40, f.Outline.StartPoint.Z, 6));
            Assert.All(channel.GetToolingFaces(1000, 0, PartPlane.BackWeb, ToolingSolidType.FaceThicknessTooling), f => Assert.Equal(34, f.Outline.StartPoint.Z, 6));
        }
    }
}
