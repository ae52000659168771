/*
 * A DataGridView cell whose editor is SpMaskedTextBoxEditingControl and whose value type is
 * Double. Each time editing starts, it copies the owning column's Mask and Prompt into the editor.
 */
using System.Windows.Forms;
using System;

namespace Jalvavel.WorkshopAssistant
{
    public class SpMaskedTextBoxCell : DataGridViewTextBoxCell
    {
        public SpMaskedTextBoxCell() : base(){}

        public override Type EditType
        {
            get
            {
                return typeof(SpMaskedTextBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Double);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The owning column must be an SpMaskedTextBoxColumn, otherwise the cast throws; if
            // the editor is of another type, `as` yields null and the next line fails.
            SpMaskedTextBoxEditingControl ctl = this.DataGridView.EditingControl as SpMaskedTextBoxEditingControl;
            ctl.Mask = ((SpMaskedTextBoxColumn)(this.OwningColumn)).Mask;
            ctl.Prompt = ((SpMaskedTextBoxColumn)(this.OwningColumn)).Prompt;
            // A null cell value opens the editor with empty text.
            ctl.Value = this.Value == null ? "" : this.Value.ToString();
        }
    }
}
