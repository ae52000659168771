/*
 * Provides a SuperGrid drop-down editor for a task row's resource type, choosing from either the
 * full list or the undefined-only list. Both lists are loaded and translated once in the static
 * constructor and are shared by every instance. OnlyUndefined, given in the constructor or changed
 * later, decides which list is bound. Cell text is looked up in the full list by the cell's
 * integer value, and rows with task items are made read-only.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Plan.Task;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class GridResourceTypeComboXEditControl : GridComboBoxExEditControl
    {
        #region    FIELDS

        private static ResourceTypeCollection allItems;
        private static ResourceTypeCollection limitedItems;
        private        bool                   onlyUndefined;

        #endregion FIELDS

        #region    PROPERTIES

        /// <summary>
        /// The lookup uses allItems even when the limited list is bound, so any stored value still
        /// finds its text. For example, a cell holding "3" shows the TradText of the item with
        /// value 3, and a null or non-numeric value shows ResourcesIdle.
        /// </summary>
        public override string EditorFormattedValue
            => EditorCell != null && EditorCell.Value != null && int.TryParse(EditorCell.Value.ToString(), out int val)
                ? allItems.GetByValue(val).TradText
                : VariablesForms.Plm.Plan.ResourcesIdle;

        public bool OnlyUndefined
        {
            get { return onlyUndefined; }
            set
            {
                // Rebinds only on a real change, so assigning the same value again leaves the data
                // source untouched.
                if (onlyUndefined != value)
                {
                    onlyUndefined = value;

                    BindItems();
                }
            }
        }

        #endregion PROPERTIES

        #region    CONSTRUCTORS

        static GridResourceTypeComboXEditControl()
        {
            allItems = ResourceTypeCollection.GetAll();
            allItems.DoTrad();

            limitedItems = ResourceTypeCollection.GetOnlyUndefined();
            limitedItems.DoTrad();
        }

        public GridResourceTypeComboXEditControl(bool onlyUndefined)
            : base()
        {
            // Sets the field rather than the property, so binding happens once, through the
            // explicit call below.
            this.onlyUndefined = onlyUndefined;

            BindItems();
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion    CONSTRUCTORS

        #region    OVERRIDED METHODS

        public override void InitializeContext(
            GridCell          cell,
            CellVisualStyle   style
        )
        {
            base.InitializeContext(cell, style);
            // Selection also comes from allItems. A null or non-numeric value leaves the selection
            // as the base method left it.
            if (cell.Value != null && int.TryParse(cell.Value.ToString(), out int val))
                SelectedItem = allItems.GetByValue(val);

            if (cell.GridRow.DataItem is Task_Row row)
            {
                if (row.HAS_TASK_ITEM.ToInt32() > 0)
                {
                    cell.ReadOnly = true;
                }
                else
                if (style != null)
                {
                    style.Background.Color1 = ValvoNia.UI.Variables.ColorTable.DataGridView.RowNormalBackground.Start;
                    style.Background.Color2 = ValvoNia.UI.Variables.ColorTable.DataGridView.RowNormalBackground.Start;
                }
            }
        }

        #endregion    OVERRIDED METHODS

        #region    METHODS

        private void BindItems()
        {
            ValueMember = nameof(ResourceType.Value);
            DisplayMember = nameof(ResourceType.TradText);
            // The value and display members are set first, so either source binds by Value and
            // shows TradText.
            if (OnlyUndefined)
                DataSource = limitedItems;
            else
                DataSource = allItems;
        }

        #endregion METHODS
    }
}  
