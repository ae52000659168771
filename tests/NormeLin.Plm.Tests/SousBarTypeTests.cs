using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // A lead-cut sub-bar is typed from its items; a sub-bar is made first and given its items afterwards.
    public class SousBarTypeTests
    {
        [Fact]
        public void A_sub_bar_with_no_items_yet_is_a_macro_sub_bar()
        {
            var subBar = new SousBar(BarState.LeadCut, null, null);

            Assert.Equal(SousBarreTyp.Macro, subBar.TypSousBar);
        }
    }
}
