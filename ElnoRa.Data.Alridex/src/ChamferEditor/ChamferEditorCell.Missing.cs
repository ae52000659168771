using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValvoNia.Cad.Cam.ToolingValue;

namespace ElnoRa.Data.Alridex.ChamferEditor
{
    /// <summary>
    /// The grid cell of ChamferEditorColumn: it shows the chamfer value as text and edits it with
    /// ChamferEditorEditingControl. No part holds it; it is written after DrillingEditorCell, without
    /// the unit and source requests that only the drilling editor makes.
    /// </summary>
    public class ChamferEditorCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(ChamferEditorEditingControl);

        public override Type ValueType => typeof(ChamferValue);

        public override Type FormattedValueType => typeof(ChamferValue);

        public override object DefaultNewRowValue => null;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ChamferEditorEditingControl control = this.DataGridView.EditingControl as ChamferEditorEditingControl;
            control.Value = this.Value as ChamferValue;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue as ChamferValue;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null)
                return String.Empty;
            return value.ToString();
        }
    }

    [System.ComponentModel.ToolboxItem(false), ComVisible(false)]
    public class ChamferEditorEditingControl : ChamferEditor, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;
        private bool _valueChanged;

        public object EditingControlFormattedValue
        {
            get { return this.Value; }
            set { this.Value = value as ChamferValue; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex { get; set; } = -1;

        public bool RepositionEditingControlOnValueChange => false;

        public DataGridView EditingControlDataGridView
        {
            get { return _dataGridView; }
            set { _dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        public Cursor EditingPanelCursor => base.Cursor;

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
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
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "Value" && this.EditingControlDataGridView != null)
            {
                _valueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
