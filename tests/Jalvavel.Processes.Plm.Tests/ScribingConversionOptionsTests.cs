using Jalvavel.Processes.Plm.PartAction.Actions;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ScribingConversionOptionsTests
    {
        [Fact]
        public void BendingAndTheOtherConversionsClearEachOther()
        {
            var options = new ScribingConversionOptions { ConvertChamfer = true, ConvertBending = true };
            Assert.True(options.ConvertBending);
            Assert.False(options.ConvertChamfer);

            options.ConvertWebCuts = true;
            Assert.False(options.ConvertBending);
            Assert.True(options.ConvertWebCuts);
        }
    }
}
