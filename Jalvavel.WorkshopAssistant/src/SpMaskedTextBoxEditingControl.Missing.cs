using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (in no part): the editing control that SpMaskedTextBoxCell names as its EditType and fills with its
    /// column's Mask and Prompt and the cell's value. It is this part's masked text box hosted in the grid: the text the
    /// operator types is the cell's formatted value, and each change marks the cell dirty.
    /// </summary>
    public class SpMaskedTextBoxEditingControl : SpMaskedTextBox, IDataGridViewEditingControl
    {
        private bool _valueChanged;

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value; }
            set { Value = value == null ? "" : value.ToString(); }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        public Cursor EditingPanelCursor => base.Cursor;

        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The masked box moves between its positions with the arrows, Home and End and clears with Delete;
            // the grid keeps the other keys.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectAll();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _valueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
