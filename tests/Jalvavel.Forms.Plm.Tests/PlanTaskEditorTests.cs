using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlanTaskEditorTests
    {
        // The task editor's predecessor-type column: a link stored with TaskPred's finish-start code (3, which the
        // task's link list shows as "FD") reads "FS" in the grid, start-start (1) "SS", and an empty cell nothing.
        [Fact]
        public void Predecessor_type_cell_shows_the_kind_of_the_stored_link_code()
        {
            using (var editor = new GridTaskPredTypeComboXEditControl())
            {
                editor.EditorCell = new GridCell(3);
                Assert.Equal(Traduction.TradWord("FS"), editor.EditorFormattedValue);

                editor.EditorCell = new GridCell(1);
                Assert.Equal(Traduction.TradWord("SS"), editor.EditorFormattedValue);

                editor.EditorCell = new GridCell(null);
                Assert.Equal(string.Empty, editor.EditorFormattedValue);
            }
        }

        // The task editor's resource-kind column: a task stored with the department kind reads the departments' label in the
        // grid, and a new task (undefined kind) the undefined resources' label, each from the resource-type list.
        [Fact]
        public void Resource_type_cell_shows_the_label_of_the_stored_kind()
        {
            using (var editor = new GridResourceTypeComboXEditControl(false))
            {
                editor.EditorCell = new GridCell(EnResourceType.Department);
                Assert.Equal(Traduction.TradWord("Departments"), editor.EditorFormattedValue);

                editor.EditorCell = new GridCell(EnResourceType.Undefined);
                Assert.Equal(Traduction.TradWord("Undefined resources"), editor.EditorFormattedValue);
            }
        }
    }
}
