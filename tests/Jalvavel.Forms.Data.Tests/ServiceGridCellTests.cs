using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class ServiceGridCellTests
    {
        [Fact]
        public void The_port_cell_takes_only_what_the_user_types_within_minus_one_to_65535()
        {
            var cell = new GridCell(70000);
            var editor = new PortColumn();

            // Loading the cell shows the value within the range but writes nothing back.
            editor.InitializeContext(cell, null);
            Assert.Equal(65535, editor.Value);
            Assert.Equal(70000, cell.Value);

            editor.Text = "8081";
            Assert.Equal(8081, cell.Value);
            editor.Text = "-5";
            Assert.Equal(-1, cell.Value);
        }
    }
}
