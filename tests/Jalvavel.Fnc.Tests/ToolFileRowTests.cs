using Jalvavel.Fnc.Tools;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class ToolFileRowTests
    {
        [Fact]
        public void A_row_built_from_a_tool_keeps_the_last_piece_of_its_code_and_a_code_of_two_pieces_gives_none()
        {
            var row = new FncToolFileRowPunch(ToolType.Punching, "PU - 22\t1", "T5", "S355");

            Assert.True(row.IsValid);
            Assert.Equal(ToolType.Punching, row.Type);
            Assert.Equal("1", row.Cod);
            Assert.Equal("T5", row.Outil);
            Assert.Equal("S355", row.MatId);
            Assert.Equal("", new FncToolFileRowDrill(ToolType.Tapping, "M-12", "T1", "S").Cod);
        }
    }
}
