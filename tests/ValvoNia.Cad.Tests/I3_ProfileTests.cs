using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class I3_ProfileTests
    {
        [Fact]
        public void GetEquivalentTProfile_LeavesTheTopFlangeOfTheBeam()
        {
            // H, bottom width B, web A, top flange E, top width C, bottom flange E1, B1, C1.
            var beam = new I3_Profile(300, 200, 10, 15, 150, 20, 0, 0);

            T_Profile tee = beam.GetEquivalentTProfile();

            Assert.Equal(200, tee.B, 6);
            Assert.Equal(20, tee.E, 6);
            Assert.Equal(150, beam.C, 6);
            Assert.Equal(15, beam.E, 6);
        }
    }
}
