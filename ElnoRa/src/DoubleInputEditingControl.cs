/*
 * Adds the IDataGridViewEditingControl members to SpDoubleInput so that it can edit a cell of a
 * DataGridView. DoubleInputCell copies the column's limits, format and the cell value onto it when
 * editing starts, and the grid then reads the edited text back through
 * EditingControlFormattedValue. Each value change sets the change flag and marks the grid's
 * current cell dirty, so the grid commits the edit.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace ElnoRa
{
   
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DoubleInputEditingControl : SpDoubleInput, IDataGridViewEditingControl
    {
        #region member
        #region private members
        /// <summary>
        /// Row being edited; it stays -1 until the grid assigns EditingControlRowIndex.
        /// </summary>
        int m_rowIndex = -1;

        private DataGridView _dataGridView;
        /// <summary>
        /// Set to true by OnValueChanged; the grid reads it through EditingControlValueChanged.
        /// </summary>
        private bool _valueChanged;
        #endregion private members
        #endregion member

        #region constructor/destructor
        public DoubleInputEditingControl()
        {
        }
        #endregion constructor/destructor

        #region IDataGridViewEditingControl Members
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// The getter returns Value as text in the default double format. The setter accepts only a
        /// boxed double, so a string or an int leaves Value unchanged; for example, setting the int
        /// 2 does nothing.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                if (value is double)
                {
                    Value = (double)value;
                }
            }
        }
        #region IDataGridViewEditingControl Membres Maison

        public int EditingControlRowIndex
        {
            get
            {
                return m_rowIndex;
            }
            set
            {
                m_rowIndex = value;
            }
        }

        /// <summary>
        /// Returning false means a value change never makes the grid move or resize this control.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return Cursor;
            }
        }
        #endregion IDataGridViewEditingControl Membres Maison

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font of the cell style is applied; colours and alignment are not copied.
            Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Modifiers are masked off, so Shift+Left also counts as Left. Arrow, Home, End and page
        /// keys always stay with the editor. For any other key the editor takes it only when the
        /// grid does not want it, so Tab with dataGridViewWantsInputKey true returns false and the
        /// grid moves on.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                default:
                    return !dataGridViewWantsInputKey;
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
        #endregion IDataGridViewEditingControl Members

        #region protected members
        /// <summary>
        /// The flag is set and the cell is marked dirty before the base event is raised, so
        /// anything handling ValueChanged already sees the cell as changed.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            _valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
        #endregion protected members
    }
}
