using DevComponents.Editors;
using ElnoRa.NormeLinGridView;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Hérite de DataGridViewTextBoxCell, permet de saisir un numéroque que s'il > minValue.
    /// Donc on a le type Nullable<int> qui est soit null, soit > minValue
    /// </summary>
    public class NullableIntegerInputCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Cached on first lookup by _getMaxQuantityColumn and never cleared, so the column found
        /// for the first row serves every later row edited through this cell.
        /// </summary>
        private DataGridViewColumn _MaxQuantityDataColumn;

        /// <summary>
        /// Type d'élément éditable de la cellule.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(NullableIntegerInputEditingControl);
            }
        }

        /// <summary>
        /// Type des données contenues dans la cellule.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(Nullable<int>);
            }
        }

        /// <summary>
        /// Créée un nouvel objet de type NullableIntegerInputCell
        /// </summary>
        public NullableIntegerInputCell()
        {
        }

        /// <summary>
        /// Redéclare la methode InitializeEditingControl.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            NullableIntegerInputEditingControl _Control;
            // The base call must run first: it sets up the grid's editing control that the
            // following lines read and configure.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // This cast is not checked for null here, so the owning column is expected to be a
            // NullableIntegerInputColumn; GetCurrentMaxValue throws when it is not.
            NullableIntegerInputColumn _Column = this.OwningColumn as NullableIntegerInputColumn;
            _Control = this.DataGridView.EditingControl as NullableIntegerInputEditingControl;
            _Control.MinValue = _Column.MinValue;
            _Control.Increment = _Column.Increment;
            // The upper limit is worked out per row, so two rows of the same column can allow
            // different maximums.
            _Control.MaxValue = GetCurrentMaxValue(rowIndex);
            _Control.ShowUpDown = _Column.ShowUpDown;
            _Control.ButtonClear.Visible = _Column.ButtonClearVisible;
            _Control.AllowEmptyState = _Column.AllowEmptyState;
            _Control.UpDownKeyIncrement = _Column.UpDownKeyIncrement;
            // While IsInitMode is true, value changes only record the starting value and do not
            // mark the cell dirty, so opening the editor never counts as an edit.
            _Control.IsInitMode = true;
            _Control.ValueObject = null;
            if (!this.Value.IsNullOrDbNull())
            {
                int _newIntegerValue;
                if (int.TryParse(this.Value.ToString(), out _newIntegerValue))
                {
                    // A stored value outside the current limits is not loaded into the editor,
                    // which then stays empty; for example 12 with a row maximum of 10
                    // is dropped.
                    if (_newIntegerValue >= _Control.MinValue && _newIntegerValue <= _Control.MaxValue)
                    {
                        _Control.ValueObject = _newIntegerValue;
                    }
                }
            }
            _Control.IsInitMode = false;
        }

        /// <summary>
        /// Order of sources: the bound item's property, then the grid cell in the column bound to
        /// that name, then the column's own MaxValue. A source whose value is not an int gives
        /// int.MaxValue, meaning no upper limit.
        /// </summary>
        private int GetCurrentMaxValue(int rowIndex)
        {
            NullableIntegerInputColumn _owningColumn = this.OwningColumn as NullableIntegerInputColumn;
            if (_owningColumn != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(_owningColumn.DataPropertyMaxQuantityName))
                    {
                        // Bound rows are read straight from the data item, so the maximum does not
                        // depend on that property being shown in a column.
                        if (this.DataGridView.Rows[rowIndex].DataBoundItem != null)
                        {
                            return GetPropertyValueFromRowDataBoundItem(rowIndex, _owningColumn.DataPropertyMaxQuantityName);
                        }
                        else
                        {
                            DataGridViewColumn quantityColumn = _getMaxQuantityColumn();
                            if (quantityColumn != null)
                            {
                                object quantityValue = this.DataGridView.Rows[rowIndex].Cells[quantityColumn.Name].Value;
                                // Only a boxed int is accepted; a long, decimal or string quantity
                                // falls through to int.MaxValue rather than being converted.
                                if (quantityValue is int)
                                {
                                    return (int)quantityValue;
                                }
                                else
                                {
                                    return int.MaxValue;
                                }
                            }
                            else
                            {
                                return _owningColumn.MaxValue;
                            }
                        }
                    }
                    else
                    {
                        return _owningColumn.MaxValue;
                    }
                }
                catch
                {
                    return _owningColumn.MaxValue;
                }
            }
            else
            {
                throw new InvalidOperationException("NullableIntegerInputCell.GetCurrentMaxValue : OwningColumn n'est pas une NullableIntegerInputColumn");
            }
        }


        private DataGridViewColumn _getMaxQuantityColumn()
        {
            NullableIntegerInputColumn _owningColumn = this.OwningColumn as NullableIntegerInputColumn;
            if (_owningColumn != null)
            {
                // The search runs only while nothing has been cached, so a grid with no matching
                // column repeats the scan on every call.
                if (_MaxQuantityDataColumn == null)
                {
                    foreach (DataGridViewColumn column in this.DataGridView.Columns)
                    {
                        if (column.DataPropertyName == _owningColumn.DataPropertyMaxQuantityName)
                        {
                            _MaxQuantityDataColumn = column;
                            break;
                        }
                    }
                }
                return _MaxQuantityDataColumn;
            }
            else
            {
                return null;
            }
        }

        private int GetPropertyValueFromRowDataBoundItem(int rowIndex, string dataPropertyMaxQuantityName)
        {
            object _currentRow = this.DataGridView.Rows[rowIndex].DataBoundItem;
            if (_currentRow != null)
            {
                // DataTable sources give DataRowView items; both that and a bare DataRow are read
                // by column name, not by reflection.
                if (_currentRow is DataRowView || _currentRow is DataRow)
                {
                    DataRow _dr = GetDataRow(_currentRow);
                    object  rowValue = _dr[dataPropertyMaxQuantityName];
                    if (rowValue is int)
                    {
                        return (int)rowValue;
                    }
                    else
                    {
                        return int.MaxValue;
                    }
                }
                else
                {
                    // Other bound objects are read through a public instance property of that
                    // exact name; a missing property throws, which GetCurrentMaxValue turns into
                    // the column's MaxValue.
                    PropertyInfo currentRowPropertyInfo = _currentRow.GetType().GetProperty(dataPropertyMaxQuantityName);
                    if (currentRowPropertyInfo != null)
                    {
                        object rowValue = currentRowPropertyInfo.GetValue(_currentRow, null);
                        if (rowValue is int)
                        {
                            return (int)rowValue;
                        }
                        else
                        {
                            return int.MaxValue;
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException("NullableIntegerInputCell.GetPropertyValueFromRowDataBoundItem : Cannot get PropertyInfo");
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("NullableIntegerInputCell.GetPropertyValueFromRowDataBoundItem : Datasource n'est pas une DataTable");
            }
        }

        private DataRow GetDataRow(object sender)
        {
            if (sender is DataRowView)
            {
                return ((DataRowView)sender).Row;
            }
            else if (sender is DataRow)
            {
                return (DataRow)sender;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Parse la valeur pour la requête
        /// </summary>
        /// <param name="formattedValue"></param>
        /// <param name="cellStyle"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="valueTypeConverter"></param>
        /// <returns></returns>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The edited value is passed back as is, without conversion through the type
            // converters, so the cell receives the editor's ValueObject.
            return formattedValue;
        }



    }

    /// <summary>  
    /// Class permettant de faire saisir une valeur entiere.
    /// </summary>  
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NullableIntegerInputEditingControl : SpIntegerInput, IDataGridViewEditingControl
    {
        #region Member

        private DataGridView dataGridView;
        private bool valueChanged = false;
        private int rowIndex;

        private Nullable<int> _InitValue;
        private bool _IsInitMode;
        #endregion

        #region Property

        /// <summary>
        /// DataGrid qui contient la cellule.
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        /// <summary>
        /// ne pas utiliser.
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        /// <summary>
        /// Index de la ligne en cours d'edition.
        /// </summary>
        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        /// <summary>
        /// Redéclaration
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        /// <summary>
        /// Permet de savoir si la valeur associée a changé.
        /// </summary>
        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        /// <summary>
        /// Valeur à afficher dans la cellule
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return this.ValueObject; }
            set { this.ValueObject = value; }
        }

        /// <summary>
        /// Témoin permettant de déterminer si on met à jour la valeur.
        /// </summary>
        public bool IsInitMode
        {
            get
            {
                return _IsInitMode;
            }
            internal set
            {
                _IsInitMode = value;
            }
        }

        /// <summary>
        /// Détermine si les boutons UP DOWN modifient la valeurs
        /// </summary>
        public bool UpDownKeyIncrement
        {
            get
            {
                return _UpDownKeyIncrement;
            }
            set
            {
                _UpDownKeyIncrement = value;
            }
        }
        private bool _UpDownKeyIncrement = true;
        #endregion

        /// <summary>
        /// Créée un nouvel objet de type NullableIntegerInputEditingControl
        /// </summary>
        public NullableIntegerInputEditingControl()
        {
            // Gives the change check in OnValueChanged a starting value before the first
            // initialisation.
            this._InitValue = (Nullable<int>)base.ValueObject;
        }

        /// <summary>
        /// Recupere la valeur actuelle pour le formatage
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        /// <summary>
        /// Change la couleur d'activation et de désactivation quand le control est selectionné ou non.
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Indique si le celleule attend une saisie d'un utilisateur.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    // Up and Down stay in the editor only when the spin buttons are shown;
                    // otherwise the grid uses them to move between rows.
                    return this.ShowUpDown;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Redéclare la methode PrepareEditingControlForEdit mais ne fait rien car on a vu pour histoire de double click qui provoque null ref exception.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// Indique que la valeur a changé.
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // In init mode the new value becomes the reference point that later edits are compared
            // with.
            if(_IsInitMode)
            {
                this._InitValue = base.ValueObject as Nullable<int>;
            }
            else
            {
                Nullable<int> newValue = base.ValueObject as Nullable<int>;
                Nullable<int> oldValue = this._InitValue;

                // Null and a value are told apart by HasValue as well, since both map to -1
                // through GetValueOrDefault; for example null against -1 still counts as a change.
                if (oldValue.GetValueOrDefault(-1) != newValue.GetValueOrDefault(-1) || oldValue.HasValue != newValue.HasValue)
                {
                    this._InitValue = newValue;
                    valueChanged = true;
                    // Marks the cell dirty only when the value really differs, so setting the same
                    // number twice raises a single notification.
                    this.dataGridView.NotifyCurrentCellDirty(true);
                }
            }
            base.OnValueChanged(eventargs);
        }

        /// <summary>
        ///   Processes a command key.
        /// </summary>
        /// <param name="msg">[in,out] A <see cref="T:System.Windows.Forms.Message" />, passed by reference, that represents the Win32 message to process.</param>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys" /> values that represents the key to process.</param>
        /// <returns>true if the character was processed by the control; otherwise, false.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this._UpDownKeyIncrement)
            {
                switch ((keyData & Keys.KeyCode))
                {
                    case Keys.Up:
                    case Keys.Down:
                        // Validating the grid before Up or Down are handled commits the pending
                        // value before the key is processed by the base control.
                        dataGridView.Validate();
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
