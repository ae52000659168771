using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// 048's helper that the implementations call on what the engine returns: the nesting's figures and the offcut's file name.
    /// </summary>
    public class WrapperHelperTests
    {
        /// <summary>
        /// A nesting whose engine result counts 12 pierces: the pierce row holds 12 as its quantity, with no length and no time.
        /// </summary>
        [Fact]
        public void ThePierceCountOfANestingIsKeptAsItsQuantity()
        {
            var plateNesting = new PlateNesting();
            SolrozoCamWrapperHelper.ConvertPlateNestingInfos(new { RETURN = "2", lblPierceCutsNumber = 12.0, lblStartCutsNumber = 3.0 }, plateNesting);

            var pierces = plateNesting.PlateNestingInfos.Single();
            Assert.Equal(12, pierces.Quantity);
            Assert.Equal(0f, pierces.Length);
            Assert.Equal(0, pierces.TimeSpend);
        }

        /// <summary>
        /// An offcut saved by the engine as "S355-10__2.alm" is looked for in the offcuts folder under "S355-10~2".
        /// </summary>
        [Fact]
        public void AnOffcutFileNameIsCompletedUnderItsCleanedName()
        {
            Assert.Equal(Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(), "S355-10~2"),
                SolrozoCamWrapperHelper.CompleteOffcutFileName("S355-10__2.alm"));
        }
    }
}
