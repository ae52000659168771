using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Cam.ToolingValue;

namespace ElnoRa.Data.Alridex.MacroEditor
{
    /// <summary>
    /// Control d'édition Macro pour un élément de DataGridView.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MacroEditorEditingControl : MacroEditor, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex = -1;

        public object EditingControlFormattedValue
        {
            get => Value;
            // A value that is not a MacroValue clears the editor rather than throwing.
            set => Value = value is MacroValue ? (MacroValue)value : null;
        }
        public int EditingControlRowIndex { get => rowIndex; set => rowIndex = value; }
        /// <summary>
        /// Returning false means the grid does not reposition the editor after each value change.
        /// </summary>
        public bool RepositionEditingControlOnValueChange => false;
        public DataGridView EditingControlDataGridView { get => dataGridView; set => dataGridView = value; }
        public bool EditingControlValueChanged { get => valueChanged; set => valueChanged = value; }

        /// <summary>
        /// Cursor shown over the editing panel
        /// </summary>
        public Cursor EditingPanelCursor => Cursor;

        #region Construction initialization
        /// <summary>
        /// MacroEditorEditingControl
        /// </summary>
        public MacroEditorEditingControl() : base() => ButtonDropDown.Visible = true;
        #endregion

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

        /// <summary>
        /// Only the font is copied from the cell style; the colours are set by the cell when
        /// editing starts.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) => Font = dataGridViewCellStyle.Font;
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the editor handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                // Arrow, Home, End and paging keys always go to the editor, so the grid does not
                // move the current cell while the user types.
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    // Other keys stay with the editor unless the grid asks for them.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Prepares the currently selected cell for editing.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll) 
        {
            // No preparation needed.
        }

        /// <summary>
        /// Gère les changements de la propriété MacroValue.
        /// Lorsqu'il y a de tels changements,
        /// il invite le contrôle hôte à notifier la cellule en cours en vue de la rafraîchir.
        /// </summary>
        /// <see cref="System.Windows.Forms.DataGridView.NotifyCurrentCellDirty(bool)"/>
        /// <see cref="EditingControlValueChanged"/>
        /// <see cref="EditingControlFormattedValue"/>
        /// <param name="propertyName"></param>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Only changes to the macro value mark the cell dirty; other property changes are
            // ignored here.
            if (propertyName == MacroValue.PropertyName)
            {
                EditingControlValueChanged = true;
                // The editor must be hosted by a grid at this point; telling the grid the cell is
                // dirty lets it commit the new value.
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
