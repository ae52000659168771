/*
 * Provides a grid text cell that edits through SPTextBoxEditingControl and, when its owning
 * SP_TextBoxDataGridViewColumn has TradValue set, shows values passed through Traduction.TradWord.
 * When editing starts, InitializeEditingControl copies the column's MaxLength, CharacterCasing and
 * ForbiddenChar onto the grid's editing control and keeps a reference to it, which
 * DetachEditingControl clears. GetValue and GetFormattedValue both go through
 * ComputeFormattedValue, which stores its latest result in the formattedValue field.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Text cell whose displayed value can be translated. GetFormattedValue translates the value it
    /// is given and then applies the base formatting.
    /// </summary>
    public class DataGridViewSPTextBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Holds the last result of ComputeFormattedValue; GetValue and GetFormattedValue both
        /// overwrite it, so it reflects whichever of them ran last.
        /// </summary>
        private object formattedValue;
        /// <summary>
        /// Set only between InitializeEditingControl and DetachEditingControl, and null when the
        /// grid's editing control is not an SPTextBoxEditingControl.
        /// </summary>
        private SPTextBoxEditingControl editingControl;


        /// <summary>
        /// The grid uses this type to create or reuse the editor when this cell enters edit mode.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(SPTextBoxEditingControl);
            }
        }

        /// <summary>
        /// Declares string as the cell's value type, the type the grid converts edited values to.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public DataGridViewSPTextBoxCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The as-cast leaves the field null if another control type is active, and then no
            // column settings are copied.
            this.editingControl = this.DataGridView.EditingControl as SPTextBoxEditingControl;
            if (editingControl != null)
            {
                // These casts need OwningColumn to be an SP_TextBoxDataGridViewColumn; any other
                // column type throws InvalidCastException here.
                this.editingControl.MaxLength = ((SP_TextBoxDataGridViewColumn)OwningColumn).MaxLength;
                this.editingControl.CharacterCasing = ((SP_TextBoxDataGridViewColumn)OwningColumn).CharacterCasing;
                this.editingControl.ForbiddenChar = ((SP_TextBoxDataGridViewColumn)OwningColumn).ForbiddenChar;
                this.editingControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();

            if (this.editingControl != null)
                this.editingControl = null;
        }

        /// <summary>
        /// Translation happens before base formatting, so any format in cellStyle applies to the
        /// translated text rather than to the raw value.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The value passed in is translated, then formatted by the base implementation.
            return base.GetFormattedValue(ComputeFormattedValue(value), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override object GetValue(int rowIndex)
        {
            object value = base.GetValue(rowIndex);
            // Side effect: refreshes formattedValue.
            this.ComputeFormattedValue(value);

            // The raw, untranslated value is returned; translation only reaches the caller through
            // the formatted path.
            return value;
        }

        /// <summary>
        /// Example: with TradValue true and a value of 42, TradWord receives "42"; with TradValue
        /// false, or when CompareFunctions.NullOrDbNull reports true, the value comes back
        /// unchanged.
        /// </summary>
        private object ComputeFormattedValue(object value)
        {
            formattedValue = value;
            if (CompareFunctions.NullOrDbNull(value) == false)
            {
                var column = this.OwningColumn as SP_TextBoxDataGridViewColumn;
                // A null OwningColumn or a column of another type skips translation.
                if (column != null && column.TradValue == true)
                    formattedValue = Traduction.TradWord(value.ToString());
            }
            return formattedValue;
        }
    }
}
