using Jalvavel.Processes.Plm;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The operation tracking code a workstation label carries: the operator prefix, then the workstation, employee,
    /// machine and operation-type ids in base 36, split by the barcode separator.
    /// </summary>
    public class BarcodeExtensionTests
    {
        [Fact]
        public void A_tracking_code_gives_its_four_ids_and_a_short_one_leaves_the_rest_zero()
        {
            var sep = SpCommonProcess.BARCODE_INFOS_SEPARATOR;

            Assert.Equal((10, 71d, 0d, 36), ("OPEA" + sep + "1Z" + sep + "0" + sep + "10").ParseTrackingIdInfos());
            Assert.Equal((35, 0d, 0d, 0), "OPEZ".ParseTrackingIdInfos());
        }
    }
}
