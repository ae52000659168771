using Jalvavel.Processes.Plm.Report;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ReportBarcodeTests
    {
        // The key a bar-code label carries (106's job export prints it for each part): "_", the type's code, the values in base 36, "_".
        [Fact]
        public void GetKeyBarCode_writes_the_type_code_and_the_values_in_base_36_between_underscores()
        {
            Assert.Equal("_WKSZ-10-0_", GenerateReportBarcode.GetKeyBarCode(BarcodeType.Workstation, "-", new[] { "35", "36", "x" }, false));
            Assert.Equal("_OPE2S_", GenerateReportBarcode.GetKeyBarCode(BarcodeType.Operator, "100", false));
            Assert.Null(GenerateReportBarcode.GetKeyBarCode(BarcodeType.Workstation, "-", null, false));
        }
    }
}
