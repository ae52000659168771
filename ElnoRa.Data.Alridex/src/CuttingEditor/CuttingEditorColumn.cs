/*
 * Supplies a DataGridView column whose cells are editors for cutting values. The constructor
 * passes a new CuttingEditorCell as the template, and the CellTemplate setter refuses any other
 * cell type, so the cells the grid creates for this column are CuttingEditorCell instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.CuttingEditor
{
    /// <summary>
    /// Column for cutting editor.
    /// </summary>
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class CuttingEditorColumn : DataGridViewColumn
    {
        /// <inheritdoc/>
        #region CellTemplate

        /// <inheritdoc/>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Only CuttingEditorCell or a type derived from it passes.
                if ((value != null) && !typeof(CuttingEditorCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be a CuttingEditorCell.");
                }
                // A null template is not checked and goes straight to the base setter.
                base.CellTemplate = value;
            }
        }
        #endregion

        /// <inheritdoc/>
        public CuttingEditorColumn() : base(new CuttingEditorCell())
        {
            // Automatic sort mode lets the grid sort rows when this column's header is clicked.
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }
}
