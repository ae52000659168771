/*
 * Wraps one cell of a workbook sheet for data binding. Every read and write goes through the
 * owning row's table and document to the workbook, addressed by the table's sheet index, the row's
 * index and this cell's column. SetValue first raises the cancellable CellValueChanging event,
 * then stores the text as a formula, a number or plain text, and then raises PropertyChanged and
 * CellValueChanged. A formula the workbook rejects raises CellFormulaValueError, whose handler can
 * supply a corrected formula to retry or cancel, which throws. EditMode selects whether Value
 * shows the formula or the displayed text.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace ValvoNia.Base.Xls
{
    public class XlsCell : IDisposable, INotifyPropertyChanged, IDataErrorInfo
    {
        private XlsRow row;
        private bool editMode = false;
        private string error = null;
        private XlsCellIndex index;
        /// <summary>
        /// Holds -1 until the constructor stores the real column.
        /// </summary>
        private int columnIndex = -1;

        public XlsCellType XlsCellType
        {
            get
            {
                // Math.Abs maps a negative type code from the workbook to the same enum member as
                // its positive counterpart.
                return (XlsCellType)Math.Abs(row.XlsTable.XlsDocument.WorkBook.getType(row.XlsTable.IndexSheet, row.RowIndex, columnIndex));
            }
        }

        public int ColumnIndex
        {
            get
            {
                return columnIndex;
            }
        }

        public bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                if (editMode != value)
                {
                    editMode = value;
                    OnPropertyChanged("EditMode");
                    // Value is raised as well because its getter reads editMode, so bound views
                    // must refresh the shown text.
                    OnPropertyChanged("Value");
                }
            }
        }

        public object Value
        {
            get
            {
                // In edit mode a cell with formula "A1+B1" yields "=A1+B1". Otherwise it yields
                // the workbook's display text.
                return GetValue(editMode);
            }
            set
            {
                SetValue(value);
            }
        }
        public object EditingValue
        {
            get
            {
                return GetValue(true);
            }
            set
            {
                SetValue(value);
            }
        }

        public bool ReadOnly
        {
            get
            {
                return !row.XlsTable.AllowEdit;
            }
        }

        public string Error
        {
            get
            {
                return error;
            }
            private set
            {
                if (error != value)
                {
                    error = value;
                    OnPropertyChanged("Error");
                    // Asks the workbook to recalculate whenever the error text actually changes.
                    row.XlsTable.XlsDocument.WorkBook.recalc();
                }
            }
        }


        /// <summary>
        /// Returns null for every column, so IDataErrorInfo reports no per-property errors and only
        /// Error carries cell-level text.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        public XlsCellIndex Index
        {
            get
            {
                return index;
            }
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public event XlsCellValueChangingEventHandler CellValueChanging;
        public event XlsCellValueChangingEventHandler CellFormulaValueError;
        public event XlsCellValueChangedEventHandler CellValueChanged;
        #endregion

        internal XlsCell(XlsRow xlsRow, int columnIndex)
        {
            this.row = xlsRow;
            // The address is captured once, from the table's sheet and the row's index as they are
            // at construction.
            this.index = new XlsCellIndex(row.XlsTable.IndexSheet, row.RowIndex, columnIndex);
            this.columnIndex = columnIndex;
        }

        public System.Drawing.Color GetCellColor()
        {
            return row.XlsTable.GetCellColor(row.RowIndex, this.ColumnIndex);
        }

        public string GetName()
        {
            return row.XlsTable.XlsDocument.GetName(index);
        }

        public string GetValue(bool editMode)
        {
            string val = Error;
            string s = null;
            if (editMode)
            {
                // The formula is trimmed, so a formula made only of whitespace counts as none and
                // the display text is returned instead.
                s = row.XlsTable.XlsDocument.WorkBook.getFormula(row.XlsTable.IndexSheet, row.RowIndex, columnIndex).Trim();
                if (!string.IsNullOrEmpty(s))
                {
                    return "=" + s;
                }
            }

            return row.XlsTable.XlsDocument.WorkBook.getText(row.XlsTable.IndexSheet, row.RowIndex, columnIndex);
        }

        public void SetValue(object value)
        {
            if (!ReadOnly)
            {
                // Null or DBNull clears the cell directly, without raising any of the change
                // events.
                if (value != null && value != DBNull.Value)
                {
                    string s = value.ToString();
                    {
                        XlsCellValueChangingEventArgs xlsCellValueChangingEventArgs = new XlsCellValueChangingEventArgs(this, s);
                        OnCellValueChanging(xlsCellValueChangingEventArgs);
                        // The handler may replace the text before it is stored. Every branch below
                        // works on this replaced value.
                        s = xlsCellValueChangingEventArgs.NewValue;
                        // When the handler cancels, nothing is stored, but the change
                        // notifications below are still raised.
                        if (!xlsCellValueChangingEventArgs.Cancel)
                        {
                            if (s.Length > 0)
                            {
                                // A lone "=" fails this test and reaches the number or text
                                // branch, where it is stored as the text "=".
                                if (s[0] == '=' && s.Length > 1)
                                {
                                    string s1 = s.Substring(1, s.Length - 1);
                                    bool result = false;

                                    do
                                    {

                                        // Fresh event args are created on each pass, so Cancel and
                                        // NewValue from an earlier failed attempt never carry
                                        // over.
                                        xlsCellValueChangingEventArgs = new XlsCellValueChangingEventArgs(this, s1);


                                        try
                                        {
                                            // A formula is stored without its leading "=", so
                                            // "=A1*2" is passed as "A1*2".
                                            row.XlsTable.XlsDocument.WorkBook.setFormula(row.XlsTable.IndexSheet, row.RowIndex, columnIndex, s1);
                                            result = true;
                                        }
                                        catch
                                        {
                                            // The handler may put a corrected formula in NewValue
                                            // and leave Cancel false to retry it. Setting Cancel
                                            // ends the loop by throwing.
                                            OnCellFormulaValueError(xlsCellValueChangingEventArgs);
                                            s1 = xlsCellValueChangingEventArgs.NewValue;
                                            result = xlsCellValueChangingEventArgs.Cancel;
                                            if (result)
                                            {
                                                throw new Exception("FormulaError");
                                            }
                                        }
                                    } while (!result);
                                }
                                else
                                {
                                    double val;
                                    // Parsing uses the current culture, so "3.5" becomes the
                                    // number 3.5 only where "." is the decimal separator.
                                    // Otherwise it is stored as text.
                                    if (double.TryParse(s, out val))
                                    {
                                        row.XlsTable.XlsDocument.WorkBook.setNumber(row.XlsTable.IndexSheet, row.RowIndex, columnIndex, val);
                                    }
                                    else
                                    {
                                        row.XlsTable.XlsDocument.WorkBook.setText(row.XlsTable.IndexSheet, row.RowIndex, columnIndex, s);
                                    }
                                }
                            }
                            else
                            {
                                // An empty string, including one substituted by the handler,
                                // clears the cell.
                                row.XlsTable.XlsDocument.WorkBook.setText(row.XlsTable.IndexSheet, row.RowIndex, columnIndex, null);
                            }
                        }
                        var xlsCellType = this.XlsCellType;
                        OnPropertyChanged("Value");

                        OnPropertyChanged("EditingValue");
                        // Reports the handler-adjusted input, with its "=" prefix, not any formula
                        // corrected during a retry.
                        OnCellValueChanged(new XlsCellValueChangedEventArgs(this, s));
                    }
                }
                else
                {
                    row.XlsTable.XlsDocument.WorkBook.setText(row.XlsTable.IndexSheet, row.RowIndex, columnIndex, null);
                }
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnCellValueChanging(XlsCellValueChangingEventArgs e)
        {
            if (this.CellValueChanging != null)
            {
                this.CellValueChanging(this, e);
            }
        }

        protected virtual void OnCellValueChanged(XlsCellValueChangedEventArgs e)
        {
            if (this.CellValueChanged != null)
            {
                this.CellValueChanged(this, e);
            }
        }

        protected virtual void OnCellFormulaValueError(XlsCellValueChangingEventArgs e)
        {
            if (CellFormulaValueError != null)
            {
                CellFormulaValueError(this, e);
            }
            else
                if (e != null)
            {
                // With no subscriber, Cancel is forced, so a rejected formula makes SetValue throw
                // on its first failure instead of retrying.
                e.Cancel = true;
            }
        }

        public void Dispose()
        {
            // After this, any member that reaches through row throws a NullReferenceException.
            this.row = null;
        }
    }
}
