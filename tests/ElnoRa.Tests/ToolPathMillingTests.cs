using ElnoRa.ToolPath.File;
using Xunit;

namespace ElnoRa.Tests
{
    public class ToolPathMillingTests
    {
        [Fact]
        public void A_milling_line_without_a_124_block_reads_its_macro_and_position()
        {
            var milling = new ToolPathMilling("INTC,M,53 R,X12 R,Y4 R,DN8");

            Assert.Equal(ToolPathTypeMacro.Intc, milling.TypeMacro);
            Assert.Equal(53, milling.Macro);
            Assert.Equal(12, milling.X);
            Assert.Equal(4, milling.Y);
            Assert.Equal(8, milling.DN);
        }
    }
}
