using System;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ToolGridTests
    {
        [Fact]
        public void The_part_and_assembly_tool_grids_stop_at_the_grid_filter_text()
        {
            // Both grids build on 038's SP_DataGridView, whose filter button reads 038's Resources.Filter (did not come); they stop
            // there before reaching the tool table (which needs the database).
            Assert.Contains("Resources.Filter", Assert.Throws<NotSupportedException>(() => new SP_DataGridViewPartTool()).Message);
            Assert.Contains("Resources.Filter", Assert.Throws<NotSupportedException>(() => new SP_DataGridViewAssemblyTool()).Message);
        }
    }
}
