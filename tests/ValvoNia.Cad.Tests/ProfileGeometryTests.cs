using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Sizes and thicknesses that the profile classes of Cam3D's base data work out from their
    /// dimensions.
    /// </summary>
    public class ProfileGeometryTests
    {
        [Fact]
        public void C1_GetThickness_AddsTheCornerOnlyNearTheOtherLeg()
        {
            // h = 200, b = 80, a = 6, r = 8: the web lies at Z = 34..40, the flanges at |Y| = 94..100.
            var channel = new C1_Profile(200, 80, 6, 8);

            Assert.Equal(14, channel.GetThickness(new Point3D(500, 90, 40), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(6, channel.GetThickness(new Point3D(500, 0, 40), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(6, channel.GetThickness(new Point3D(500, 100, -30), 0, PartPlane.TopFlange, true), 6);
            Assert.Equal(14, channel.GetThickness(new Point3D(500, 100, 35), 0, PartPlane.TopFlange, true), 6);
        }

        [Fact]
        public void HB_GetHeight_IsTheHexagonsWidthAcrossCorners()
        {
            // 100 across flats is 100 / cos 30 = 115.470 across corners.
            Assert.Equal(115.470, new HB_Profile(100).GetHeight(), 3);
        }

        [Fact]
        public void I3_GetEquivalentTProfile_LeavesTheTopFlangeOfTheBeam()
        {
            // H, bottom width B, web A, top flange E, top width C, bottom flange E1, B1, C1.
            var beam = new I3_Profile(300, 200, 10, 15, 150, 20, 0, 0);

            T_Profile tee = beam.GetEquivalentTProfile();

            Assert.Equal(200, tee.B, 6);
            Assert.Equal(20, tee.E, 6);
            Assert.Equal(150, beam.C, 6);
            Assert.Equal(15, beam.E, 6);
        }

        [Fact]
        public void I_IsEqualToProfileT_PlainTProfileOfTheSameSize_Matches()
        {
            var beam = new I_Profile(200, 100, 5.6, 8.5);

            Assert.True(beam.IsEqualToProfileT(new T_Profile(200, 100, 5.6, 8.5)));
            Assert.False(beam.IsEqualToProfileT(new T_Profile(200, 100, 5.6, 10)));
        }

        [Fact]
        public void RO_BottomFlangeTooling_LiesOnTheBottomOfTheTube()
        {
            var tube = new RO_Profile(100, 5);

            Face3D face = tube.GetToolingFaces(1000, 0, PartPlane.BottomFlange)[0];

            Assert.All(face.Outline.Curves, c => Assert.Equal(-50, c.StartPoint.Y, 6));
        }

        [Fact]
        public void U3_WebFaceThicknessTooling_LiesOnTheWeb()
        {
            // h = 200, b = 80, a = 6, e = 10, r = 8: the web lies at Z = 34..40.
            var channel = new U3_Profile(200, 80, 6, 10, 8);

            var front = channel.GetToolingFaces(1000, 0, PartPlane.FrontWeb, ToolingSolidType.FaceThicknessTooling);
            var back = channel.GetToolingFaces(1000, 0, PartPlane.BackWeb, ToolingSolidType.FaceThicknessTooling);

            Assert.All(front, f => Assert.Equal(40, f.Outline.StartPoint.Z, 6));
            Assert.All(back, f => Assert.Equal(34, f.Outline.StartPoint.Z, 6));
        }

        [Fact]
        public void Z2_GetThickness_AddsTheFilletNearEitherFlange()
        {
            // h = 200, b = 80, a = 6, e = 10, c = 80, r = 8: plain web within |Y| <= 86.
            var zed = new Z2_Profile(200, 80, 6, 10, 80, 8);

            Assert.Equal(14, zed.GetThickness(new Point3D(500, 90, 0), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(14, zed.GetThickness(new Point3D(500, -90, 0), 0, PartPlane.FrontWeb, true), 6);
            Assert.Equal(6, zed.GetThickness(new Point3D(500, 0, 0), 0, PartPlane.FrontWeb, true), 6);
        }

        [Fact]
        public void HaveSameDims_SameNameAndSizes_Match()
        {
            var beam = new I_Profile(200, 100, 5.6, 8.5) { Name = "IPE200" };

            Assert.True(beam.HaveSameDims(new I_Profile(200, 100, 5.6, 8.5) { Name = "IPE200" }, false));
            Assert.False(beam.HaveSameDims(new I_Profile(200, 100, 5.6, 8.5) { Name = "HEA200" }, false));
        }
    }
}
