using Jalvavel.Processes.Plm.CutChecking;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CutCheckingZoneResultTests
    {
        [Fact]
        public void GetBestMaxCutLength_MovesACutThatCoversANarrowForbiddenZone()
        {
            // A hole zone 1 mm wide lies wholly within the 4 mm weld of a cut at 1000: the cut is moved before it.
            var zones = new[] { new CutCheckingZoneResult(999.5, 1000.5) };

            double? best = CutCheckingZoneResult.GetBestMaxCutLength(zones, 1000, 4);

            Assert.NotNull(best);
            Assert.Equal(997.49, best.Value, 6);
        }

        [Fact]
        public void IsInside_FindsAForbiddenZoneWithinTheCutRange()
        {
            // The cut range 1000..1200 (a cut at 1100 on a 200 mm profile) covers the zone 1050..1060.
            var zones = new[] { new CutCheckingZoneResult(1050, 1060) };

            Assert.True(CutCheckingZoneResult.IsInside(zones, new CutCheckingZoneResult(1000, 1200)));
        }
    }
}
