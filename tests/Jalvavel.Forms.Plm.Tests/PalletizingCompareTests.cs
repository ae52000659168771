using Jalvavel.Forms.Plm.Palletizing;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PalletizingCompareTests
    {
        // The pallet compare screen fills its trees from the comparer (padding each side with the items only the other holds)
        // and a node per item: a read item's node shows its name, the padding's node stays blank (its row kept level with the
        // other tree's), and both carry the item's name, by which the screen pairs the two trees' nodes.
        [Fact]
        public void A_pallet_missing_on_one_side_gets_a_blank_row_paired_by_name()
        {
            var plm = new GenericConfigParamsList { new PalletConfigParams { IdExterne = "1", Name = "EUR" } };
            var station = new GenericConfigParamsList
            {
                new PalletConfigParams { IdExterne = "1", Name = "EUR" },
                new PalletConfigParams { IdExterne = "2", Name = "IND" },
            };
            var comparer = new GenericPalletizingConfigurationComparer(plm, station);
            comparer.Compare(true);
            comparer.Sort();

            Assert.Equal(2, comparer.ConfigParamsList1.Count);
            var read = new ConfigParamsNode(comparer.ConfigParamsList1[0], new UnitConverter());
            var padding = new ConfigParamsNode(comparer.ConfigParamsList1[1], new UnitConverter());

            Assert.Equal("EUR", read.Name);
            Assert.Equal("EUR", read.Cells["txt"].Text);
            Assert.Equal("IND", padding.Name);
            Assert.Equal("", padding.Cells["txt"].Text);
            Assert.Contains(comparer.ConfigParamsList2[1], comparer.Differences);
        }
    }
}
