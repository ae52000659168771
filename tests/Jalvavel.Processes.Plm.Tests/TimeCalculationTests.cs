using Jalvavel.Processes.Plm.TimeCalculation;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class TimeCalculationTests
    {
        // A calculator whose part carries the given profile (the part's own calculators read it from the part's Cam3D).
        private sealed class ProfileTimeCalc : TimeCalculationBase
        {
            private readonly Profile profile;
            public ProfileTimeCalc(Profile profile) { this.profile = profile; }
            protected override Cam3D GetCam3D() { return null; }
            protected override Profile GetProfile() { return profile; }
            public double ProfileLength() { return GetProfileLength(); }
            public override void OnDispose() { }
        }

        [Fact]
        public void CalcTime_ConvertsAPerMinuteSpeedToSecondsAndGivesNothingForNoSpeed()
        {
            Assert.Equal(6, TimeCalculationParams.CalcTime(3000, 30000), 6);
            Assert.Equal(0, TimeCalculationParams.CalcTime(3000, 0));
        }

        [Fact]
        public void GetProfileLength_OfAChannelIsItsHeightAndBothFlanges()
        {
            var channel = new U_Profile { H = 100, B = 50 };
            Assert.Equal(200, new ProfileTimeCalc(channel).ProfileLength(), 6);
            Assert.Equal(0, new ProfileTimeCalc(null).ProfileLength());
        }
    }
}
