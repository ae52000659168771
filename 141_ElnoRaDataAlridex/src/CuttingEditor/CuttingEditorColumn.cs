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
                // Only CuttingEditorCell or a base type of it passes; a derived cell type is
                // rejected because the test runs from the value's type to CuttingEditorCell.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(CuttingEditorCell)))
                {
                    throw new InvalidCastException("Must be a CuttingEditorCell.");
                }
                base.CellTemplate = value;
            }
        }
        #endregion

        /// <inheritdoc/>
        public CuttingEditorColumn() : base(new CuttingEditorCell())
        {
            // Automatic sorting lets the user sort by clicking this column's header.
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }
}
