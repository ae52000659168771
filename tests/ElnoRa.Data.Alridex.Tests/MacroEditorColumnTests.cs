using ElnoRa.Data.Alridex.MacroEditor;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class MacroEditorColumnTests
    {
        private class DerivedMacroEditorCell : MacroEditorCell
        {
        }

        [Fact]
        public void A_macro_column_takes_a_cell_derived_from_the_macro_cell_as_its_template()
        {
            var column = new MacroEditorColumn();
            var cell = new DerivedMacroEditorCell();

            column.CellTemplate = cell;

            Assert.Same(cell, column.CellTemplate);
        }
    }
}
