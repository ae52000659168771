using System;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ToolGridTests
    {
        [Fact]
        public void The_part_and_assembly_tool_grids_stop_at_the_grid_edit_mode()
        {
            // Both grids build on 038's SP_DataGridView and turn its edit mode on (CanEditGrid, EditGrid); SetEditMode checks the
            // edit entry of the grid's context menu (alo), which no piece of the grid creates: they stop there before reaching
            // the tool table (which needs the database).
            Assert.Contains("SetEditMode", Assert.Throws<NullReferenceException>(() => new SP_DataGridViewPartTool()).StackTrace);
            Assert.Contains("SetEditMode", Assert.Throws<NullReferenceException>(() => new SP_DataGridViewAssemblyTool()).StackTrace);
        }
    }
}
