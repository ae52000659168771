using NormeLin.Plm.TrimCut;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class TrimCutManagerTests
    {
        [Fact]
        public void A_bar_needing_a_flange_cut_that_only_the_secondary_machine_does_goes_to_the_secondary_machine()
        {
            var cnc = new TrimCutCncParam { DoFlangeCut = false, MinScrapLength = 100 };
            var secondary = new CncParam { DoFlangeCut = true };

            var flangeCutBar = new TrimCutBarParam { NeedFlangeCut = true, ScrapLength = 50, LengthAcc = 6000, PartCount = 2 };
            var flangeCutResult = Assert.IsType<TrimCutDisable>(TrimCutManager.CheckTrimCutState(null, false, flangeCutBar, cnc, secondary));
            Assert.True(flangeCutResult.GoToWsSec);

            var plainBar = new TrimCutBarParam { NeedFlangeCut = false, ScrapLength = 50, LengthAcc = 6000, PartCount = 2 };
            var plainResult = Assert.IsType<TrimCutDisable>(TrimCutManager.CheckTrimCutState(null, false, plainBar, cnc, secondary));
            Assert.False(plainResult.GoToWsSec);
        }
    }
}
