/*
 * Provides a SuperGrid date-and-time cell editor that shows both date and time selectors, can be
 * cleared to an empty value, and formats values with the short date and short time patterns of
 * Culture. When a cell is initialized for a Task_Row, the cell becomes read-only if HAS_TASK_ITEM
 * converts to a positive integer; otherwise the normal row background is applied.
 */
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;
using static ValvoNia.Base.Variables;
using NormeLin.Plm.Plan.Task;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class GridDateTimeInputXEditControl : GridDateTimeInputEditControl
    {
        #region    CONSTRUCTORS

        public GridDateTimeInputXEditControl()
            : base()
        {
            DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            // Pushes each edit to the bound source as soon as the property changes, rather than
            // waiting for validation.
            DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            ShowUpDown = false;
            AllowEmptyState = true;
            ButtonDropDown.Visible = true;
            ButtonClear.Visible = true;
            // For example, with the en-US patterns this gives "M/d/yyyy h:mm tt".
            CustomFormat = Culture.DateTimeFormat.ShortDatePattern + " " + Culture.DateTimeFormat.ShortTimePattern;
        }

        #endregion CONSTRUCTORS

        #region    OVERRIDED METHODS

        public override void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            base.InitializeContext(cell, style);
            // Rows of any other type keep the state and style the base method set.
            if (cell.GridRow.DataItem is Task_Row row)
            {
                if (row.HAS_TASK_ITEM.ToInt32() > 0)
                {
                    cell.ReadOnly = true;
                }
                else
                if (style != null)
                {
                    // Both gradient colors get the same start color, so the background is a solid
                    // fill.
                    style.Background.Color1 = ValvoNia.UI.Variables.ColorTable.DataGridView.RowNormalBackground.Start;
                    style.Background.Color2 = ValvoNia.UI.Variables.ColorTable.DataGridView.RowNormalBackground.Start;
                }
            }
        }

        #endregion    OVERRIDED METHODS
    }
}
