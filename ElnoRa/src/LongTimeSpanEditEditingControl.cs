using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElnoRa
{
    /// <summary>
    /// Editeur pour le cell LongTimeSpanEditCell.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class LongTimeSpanEditEditingControl : LongTimeSpanEdit, IDataGridViewEditingControl
    {
        #region IDataGridViewEditingControl Members
        /// <summary>
        /// récupere le formattage actuel
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                // Returns the displayed text, which ParseFormattedValue converts back to a number
                // through Text2TimeSpan.
                return Text;
            }
            set
            {
                if (value is string)
                {
                    TimeSpan ts = System.TimeSpan.Zero;
                    // Text that cannot be parsed is ignored and the previous BindableValue is
                    // kept.
                    if (LongTimeSpanEdit.Text2TimeSpan(value as string, EditSecond, ref ts))
                        this.BindableValue = LongTimeSpanEdit.TimeSpanToDouble(ts, ValueType);
                }
            }
        }
        /// <summary>
        /// Stock la ligne de l'element sur la datagridview.
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return rowindex;
            }
            set
            {
                rowindex = value;
            }
        }
        /// <summary>
        /// grid sur laquelle on travaille.
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dgridview;
            }
            set
            {
                dgridview = value;
            }
        }
        /// <summary>
        /// on a modifié la valeur
        /// </summary>
        public bool EditingControlValueChanged
        {
            get
            {
                return hasvaluechanged;
            }
            set
            {
                hasvaluechanged = value;
            }
        }
        /// <summary>
        /// recupere le curseur de l'editeur.
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }
        /// <summary>
        /// Indique si l'éditeur doit être repositionné lors d'un changement de valeur.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// trasfert de font
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }
        /// <summary>
        /// capte les touches entrées.
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                // Caret keys stay in the editor so the user can move inside the duration text.
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                    // These keys move the caret inside the editing control.
                    return true;

                // Up/Down always go to the grid, which moves to the neighbouring row.
                case Keys.Up:
                case Keys.Down:
                    // Let the DataGridView handle these keys.
                    return false;
                default:
                    // Let the grid handle the key if the editing control is not interested in it.
                    return !dataGridViewWantsInputKey;
            }
        }
        #endregion

        private DataGridView dgridview;
        private bool hasvaluechanged;
        private int rowindex;

        /// <summary>
        /// Ignore l'espace lorsque tout le texte est sélectionné.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A space typed over fully selected text is swallowed, so it does not replace the
            // whole duration.
            if (SelectionStart == 0 && SelectionLength == Text.Length)
            {
                if (e.KeyChar == ' ')
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Intercepte des touches spécifiques non capturées par on key press.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Back)
            {
                // Backspace with everything selected sets the value to zero instead of deleting
                // text, which would leave an empty value.
                if (SelectionStart == 0 && SelectionLength == Text.Length)
                {
                    e.Handled = true;
                    // Raises the BindableValue property change, which marks the cell dirty through
                    // OnPropertyChanged.
                    BindableValue = 0;
                }
                else
                    base.OnKeyDown(e);
            }
            else
                base.OnKeyDown(e);
        }


        #region IDataGridViewEditingControl Members


        /// <summary>
        /// Demande le formattage.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Prépare l'éditeur à être affiché sur la cellule.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Selects only the first character and ignores selectAll.
            Select(0, 1);
        }
        /// <summary>
        /// Notifie si on a changé la valeur.
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base notification runs first; dirtiness is reported only for BindableValue
            // changes.
            base.OnPropertyChanged(propertyName);
            if (propertyName == "BindableValue")
            {
                // The flag is set before notifying so the grid sees the change when it handles the
                // dirty notification.
                hasvaluechanged = true;
                // Null before the grid has attached the editor, e.g. while
                // InitializeEditingControl assigns the first value.
                if (EditingControlDataGridView != null)
                    EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
        #endregion
    }
}
