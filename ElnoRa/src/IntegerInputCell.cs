/*
 * Gives a DataGridView an integer cell whose editor's upper limit can be read from each row, where
 * the column's other settings stay fixed. When editing starts, InitializeEditingControl copies the
 * column's settings onto IntegerInputEditingControl and asks InitialiseMaxValueFromDataRow for the
 * row's limit. That limit comes from DataPropertyMaxQuantityName, read from a bound DataRow or
 * object or, for unbound rows, from the grid column bound to that name. The column found is kept
 * in _upDownKeyIncrement after the first search.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.Editors;

namespace ElnoRa
{
    public class IntegerInputCell : DataGridViewTextBoxCell
    {
        #region private members

        /// <summary>
        /// Grid column whose DataPropertyName equals the owning column's
        /// DataPropertyMaxQuantityName; it stays null until FindUpDownKeyIncrement finds a match.
        /// </summary>
        private DataGridViewColumn _upDownKeyIncrement;

        #endregion private members

        #region public members
        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that IntegerInputCell uses.
                return typeof(IntegerInputEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that IntegerInputCell contains.

                return typeof(int);
            }
        }
        #endregion public members

        #region constructor/destructor
        public IntegerInputCell()
            : base()
        {
        }
        #endregion constructor/destructor

        #region protected members
        public override void InitializeEditingControl(int rowIndex, object
            initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            IntegerInputEditingControl ctl =
                DataGridView.EditingControl as IntegerInputEditingControl;
            IntegerInputColumn integerColumn = OwningColumn as IntegerInputColumn;

            // The settings and the starting value are all written between IsInitMode true here and
            // false below.
            ctl.IsInitMode = true;
            ctl.MinValue = integerColumn.MinValue;
            // MinValue and Increment come from the column, but the maximum is resolved per row.
            ctl.MaxValue = InitialiseMaxValueFromDataRow(rowIndex);
            ctl.Increment = integerColumn.Increment;
            ctl.ShowUpDown = integerColumn.ShowUpDown;
            ctl.UpDownKeyIncrement = integerColumn.UpDownKeyIncrement;

            int i;
            // A non-integer or out-of-range cell value isn't copied. With a row limit of 5 and a
            // cell holding 8, the editor is left empty.
            if (int.TryParse(Value?.ToString(), out i) && i >= ctl.MinValue && i <= ctl.MaxValue)
                ctl.Value = i;
            else
                ctl.ValueObject = null;
            ctl.IsInitMode = false;

        }
        #endregion  protected members

        #region private members
        /// <summary>
        /// No DataPropertyMaxQuantityName gives the column's MaxValue. An unbound row uses the int
        /// held in the grid column bound to that name: int.MaxValue if that cell holds no int, or
        /// the column's MaxValue if no such column exists. A bound row reads the named value. Any
        /// exception inside the try falls back to the column's MaxValue. For example, an unbound
        /// row whose limit cell holds the int 5 gives 5, while the string "5" gives int.MaxValue.
        /// </summary>
        private int InitialiseMaxValueFromDataRow(int rowIndex)
        {
            IntegerInputColumn integerColumn = OwningColumn as IntegerInputColumn;
            // This check sits before the try, so a column of another type throws to the caller and
            // gets no fallback.
            if (integerColumn == null)
                throw new InvalidOperationException("Mise en place d'une colonne d'entrée entier sans les info associées");
            try
            {
                if (string.IsNullOrEmpty(integerColumn.DataPropertyMaxQuantityName))
                    return integerColumn.MaxValue;

                if (DataGridView.Rows[rowIndex].DataBoundItem == null)
                {
                    DataGridViewColumn col = FindUpDownKeyIncrement();
                    if (col != null)
                    {
                        object objvalue = DataGridView.Rows[rowIndex].Cells[col.Name].Value;
                        if (objvalue is int)
                            return (int)objvalue;
                        // Only a boxed int counts; a long, a string or an empty cell raise the
                        // limit to int.MaxValue.
                        return int.MaxValue;
                    }

                    return integerColumn.MaxValue;
                }

                return GetRowPropertyValue(rowIndex, integerColumn.DataPropertyMaxQuantityName);
            }
            catch
            {
                return integerColumn.MaxValue;
            }

        }

        /// <summary>
        /// The first call scans the grid's columns in order and keeps the first match. Later calls
        /// return the stored column without scanning again.
        /// </summary>
        private DataGridViewColumn FindUpDownKeyIncrement()
        {
            IntegerInputColumn integerColumn = OwningColumn as IntegerInputColumn;
            if (integerColumn == null) return null;

            if (_upDownKeyIncrement != null) return _upDownKeyIncrement;

            foreach (DataGridViewColumn col in DataGridView.Columns)
            {
                if (col.DataPropertyName == integerColumn.DataPropertyMaxQuantityName)
                {
                    _upDownKeyIncrement = col;
                    break;
                }
            }

            return _upDownKeyIncrement;
        }

        private int GetRowPropertyValue(int rowIndex, string propertyName)
        {
            object rowdata = DataGridView.Rows[rowIndex].DataBoundItem;

            if (rowdata == null)
                throw new InvalidOperationException("Les cellules ne faisant pas partie d'une source de données " +
                                                    "doivent alimenter la propriété MaxValue dans leur constructeur");

            // DataRowView and DataRow items are read by column name. Any other item is read by
            // reflection on a public instance property of that name.
            if (rowdata is DataRowView || rowdata is DataRow)
            {
                var row = GetDataRowFromDataRowSourceObject(rowdata);

                // An unknown column name throws here; the catch in InitialiseMaxValueFromDataRow
                // turns that into the column's MaxValue.
                object objvalue = row[propertyName];
                if (objvalue is int)
                    return (int)objvalue;

                return int.MaxValue;
            }
            else
            {
                PropertyInfo propInfo = rowdata.GetType().GetProperty(propertyName);

                if (propInfo != null)
                {
                    object objvalue = propInfo.GetValue(rowdata, null);
                    if (objvalue is int)
                        return (int)objvalue;
                    return int.MaxValue;
                }
                // The caller's catch also absorbs this, so a missing property gives the column's
                // MaxValue.
                throw new InvalidOperationException("none PropertyInfo souce for setting max value integerUpDown");
            }
        }

        /// <summary>
        /// Returns null for any other type. It is called only after the DataRowView or DataRow
        /// check, so that branch is not reached from GetRowPropertyValue.
        /// </summary>
        private DataRow GetDataRowFromDataRowSourceObject(object dataRowObject)
        {
            if (dataRowObject is DataRowView)
                return (((DataRowView)dataRowObject).Row);

            if (dataRowObject is DataRow)
                return (DataRow)dataRowObject;

            return null;
        }
        #endregion private members
    }
}
