/*
 * Serves as a drop-down-list combo box that a DataGridView hosts as a cell editor. The grid
 * assigns its own reference, the row index and the owner cell, and then reads the formatted value
 * back as the string form of SelectedValue. Each real selection change sets the changed flag and
 * marks the grid's current cell dirty. When the data source is a SolveVanComboBoxDataCollection,
 * the selection handler also records the picked item. The control keeps navigation keys and leaves
 * the grid its own input keys.
 */
namespace ElnoRa
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Editing control hosted by SpComboBoxCell; it keeps the item picked from an
    /// SolveVanComboBoxDataCollection so the cell can read it back after the edit.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpComboBoxEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private System.Windows.Forms.DataGridView dataGridView = null;
        private bool valueChanged = false;
        private bool startEditing = true;
        private int rowIndex = -1;
        private SpComboBoxCell ownerCell = null;
        /// <summary>
        /// Stays null until a selection is made on a SolveVanComboBoxDataCollection source; only
        /// HandleSelectedIndexChanged writes it.
        /// </summary>
        private SolveVanComboBoxDataItem selectedItem = null;

        public bool StartEditing
        {
            get
            {
                return this.startEditing;
            }
            set
            {
                this.startEditing = value;
            }
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // SelectedValue is null when nothing is selected or no value can be resolved, and
                // the grid then receives an empty string.
                if (this.SelectedValue != null)
                {
                    return this.SelectedValue.ToString();
                }
                return string.Empty;
            }
            set
            {
                // Any value that is not a string clears the selected text.
                if (value is string)
                {
                    this.SelectedText = (string) value;
                }
                else
                {
                    this.SelectedText = string.Empty;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return this.valueChanged;
            }
            set
            {
                this.valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // False tells the grid it need not re-lay out the editor when the value changes.
                return false;
            }
        }

        public SolveVanComboBoxDataItem SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
        }

        public SpComboBoxCell OwnerCell
        {
            get
            {
                return this.ownerCell;
            }
            set
            {
                // Resetting the flag here makes each newly assigned cell start its edit as
                // unchanged.
                this.valueChanged = false;
                this.ownerCell = value;
            }
        }

        public string ColumnName
        {
            get
            {
                if (this.ownerCell != null)
                {
                    // Returns an empty string when the control has no owner cell.
                    return this.ownerCell.OwningColumn.Name;
                }
                return string.Empty;
            }
        }

        public SpComboBoxEditingControl()
        {
            // The handler is wired once, at construction, and lasts for the control's lifetime.
            this.SelectedIndexChanged += new EventHandler(this.HandleSelectedIndexChanged);
            // DropDownList allows only picking from the list and no free typing.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            this.selectedItem = null;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode strips Shift, Ctrl and Alt, so Shift+Down is treated as Down.
            switch ((keyData & Keys.KeyCode))
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Right:
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                    // Page Up, Page Down, Home, End and the arrow keys stay with the combo box so
                    // they move through the list.
                    return true;
            }
            // Any other key reaches the control only when the grid does not want it.
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        private void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, so clearing never marks the cell
            // dirty. A control not yet attached to a grid is also ignored.
            if (((sender is SpComboBoxEditingControl) && (this.EditingControlDataGridView != null)) && (base.SelectedIndex > -1))
            {
                this.valueChanged = true;
                // Marking the current cell dirty makes the grid treat it as edited, so the value
                // is committed when the edit ends.
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
                // SelectedItem is only tracked for SolveVanComboBoxDataCollection sources; with any
                // other source it keeps its last value.
                if (this.DataSource is SolveVanComboBoxDataCollection)
                {
                    // Looks the item up by combo-box position through the collection's own
                    // indexer, which returns null for an index outside the list. This lookup
                    // relies on the combo-box order matching the collection order.
                    SolveVanComboBoxDataItem item = ((SolveVanComboBoxDataCollection) this.DataSource)[base.SelectedIndex];
                    if (this.selectedItem != item)
                    {
                        this.selectedItem = item;
                    }
                }
            }
        }
    }
}
