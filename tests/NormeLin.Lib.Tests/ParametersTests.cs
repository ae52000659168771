using System;
using System.Linq;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Parameters;
using Xunit;

namespace NormeLinLibTests
{
    public class ParametersTests
    {
        [Fact]
        public void UnitParameterReadsStoredSystemAndRejectsUnknownCodes()
        {
            var global = new DataGlobalParameters();

            Assert.Equal(UnitSystem.Imperial, global.Unit.Convert(1));
            Assert.Equal(UnitSystem.Metric, global.DefaultStockUnitSystem.Convert(0));
            var error = Assert.Throws<InvalidOperationException>(() => global.Unit.Convert(7));
            Assert.Contains("Unit", error.Message);
        }

        [Fact]
        public void ImperialRoundingReadsEveryStoredModeAndRejectsOthers()
        {
            var global = new DataGlobalParameters();

            Assert.Equal(ImperialRoundingMode.Inch8, global.ImperialRounding.Convert(1));
            Assert.Equal(ImperialRoundingMode.Inch64, global.ImperialRounding.Convert(4));
            Assert.Throws<InvalidOperationException>(() => global.ImperialRounding.Convert(5));
        }

        [Fact]
        public void StartTestKeepsOnlyDefinedMessagesOnce()
        {
            var company = new DataCompanyParameters(3);

            var messages = company.StartTest.Convert("1,x,2,1,9,");

            Assert.Equal(new[] { StartTestMessage.SawingMacro, StartTestMessage.Macro }, messages.OrderBy(m => m).ToArray());
            Assert.Empty(company.StartTest.Convert(""));
        }
    }
}
