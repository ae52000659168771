/*
 * Defines the predecessor link types offered in a task grid, finish-to-start and start-to-start,
 * and a SuperGrid drop-down editor for choosing one. The list is built and translated once in the
 * static constructor and is shared by every editor instance. The editor binds by Value and
 * TradText and selects the item matching the cell's integer value when a cell is initialized. It
 * shows that item's translated text, or an empty string when the cell holds no integer.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    /// <summary>
    /// Adds nothing to its base and only gives the list its own item type.
    /// </summary>
    public class TaskPredTypeItem : ValvoNia.Base.TradComboListItem
    {

    }

    public class TaskPredTypeCollection : ValvoNia.Base.TradComboList<TaskPredTypeItem>
    {
        public static TaskPredTypeCollection GetAll()
        {
            TaskPredTypeCollection collection = new TaskPredTypeCollection();
            // Items are keyed by the enum's integer values, with "FS" and "SS" as the texts that
            // DoTrad later processes.
            collection.AddNewItem((int)EnumTaskPredType.FinishStart, "FS");
            collection.AddNewItem((int)EnumTaskPredType.StartStart, "SS");
            return collection;
        }
    }

    public class GridTaskPredTypeComboXEditControl : GridComboBoxExEditControl
    {
        private static TaskPredTypeCollection allItems;
        static GridTaskPredTypeComboXEditControl()
        {
            allItems = TaskPredTypeCollection.GetAll();
            allItems.DoTrad();
        }

        public override string EditorFormattedValue
            => EditorCell != null && EditorCell.Value != null && int.TryParse(EditorCell.Value.ToString(), out int id)
                ? allItems.GetByValue(id).TradText
                : string.Empty;

        public GridTaskPredTypeComboXEditControl()
            : base()
        {
            ValueMember = nameof(TaskPredTypeItem.Value);
            DisplayMember = nameof(TaskPredTypeItem.TradText);

            DataSource = allItems;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        public override void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            base.InitializeContext(cell, style);
            if (cell.Value != null && int.TryParse(cell.Value.ToString(), out int id))
                SelectedItem = allItems.GetByValue(id);
        }
    }
}
