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
    }
}
