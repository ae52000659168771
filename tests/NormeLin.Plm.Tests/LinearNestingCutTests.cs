using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.OptimizeCuttingView;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // The bar nesting's geometry rules: a part cut in two for welding, and the offset a sloped cut makes beside a haunch.
    public class LinearNestingCutTests
    {
        [Fact]
        public void ACutPart_GivesEachPieceHalfTheWeldGap()
        {
            Assert.Equal(2498, CutLinearNestingItemAuto.GetCutPartLength(false, 6000, 2500, 4));
            Assert.Equal(3498, CutLinearNestingItemAuto.GetCutPartLength(true, 6000, 2500, 4));
        }

        [Fact]
        public void TheHaunchOffset_IgnoresTheAnglesSign_AndAStraightCutHasNone()
        {
            Assert.Equal(200, OptimizeCuttingItem.GetDeltaHaunch(300, 100, 45), 6);
            Assert.Equal(200, OptimizeCuttingItem.GetDeltaHaunch(300, 100, -45), 6);
            Assert.Equal(0, OptimizeCuttingItem.GetDeltaHaunch(300, 100, 0));
        }
    }
}
