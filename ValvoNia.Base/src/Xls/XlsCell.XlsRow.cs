/*
 * XlsTable presents one worksheet of an XlsDocument's SmartXLS workbook as a bindable list of 300
 * XlsRow objects, and each row holds 26 XlsCell objects reached by index or by the letter
 * properties A to Z. A cell's PropertyChanged for "Value" is raised again by its row under the
 * name XlsDocument.ColumnFromNumber gives for the cell's column, and "FormulaError" is passed on
 * unchanged. Formula value errors travel from cell to row to table, and at each level, if nobody
 * subscribes, the event args are marked cancelled. Table methods that address the workbook by
 * range name, and the LastCol, LastRow and GetColWidth reads, first set the workbook's current
 * sheet to this table's sheet, so they change shared workbook state. Dispose unhooks the handlers
 * and disposes rows and cells.
 */
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using SmartXLS;
using ValvoNia.Base.Data;

namespace ValvoNia.Base.Xls
{
    public class XlsRow : IDisposable, System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
    {
        //Declaration of property change event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised with the same args object a cell passed up, so a subscriber's change to Cancel
        /// reaches the cell.
        /// </summary>
        public event XlsCellValueChangingEventHandler CellFormulaValueError;

        /// <summary>
        /// Fixed column count; the letter properties, the indexer bounds and both loops rely on it.
        /// </summary>
        public const int NbCell = 26;
        private XlsTable _xlsTable;
        private int _rowIndex = -1;
        private XlsCell[] _Cells;

        #region Constructor
        /// <summary>
        /// Throws on a null table before anything is allocated. Each cell gets this row and its
        /// column index, and the row subscribes to two events per cell, which only Dispose removes.
        /// </summary>
        internal XlsRow(XlsTable xlsTable, int rowIndex)
        {
            if (xlsTable == null)
                throw new Exception("xlsTable should not be null");

            _rowIndex = rowIndex;

            _Cells = new XlsCell[NbCell];

            _xlsTable = xlsTable;

            int col;
            for (col = 0; col < NbCell; col++)
            {
                _Cells[col] = new XlsCell(this, col);

                _Cells[col].PropertyChanged += cell_PropertyChanged;

                _Cells[col].CellFormulaValueError += cell_CellFormulaValueError;
            }
        }
        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            //Raise the event.
            if (this.PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        void cell_CellError(object sender, XlsCellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// The cast uses "as", so a sender that is not an XlsCell causes a NullReferenceException
        /// here. The column name is computed for every event but only used for "Value", and other
        /// property names are dropped.
        /// </summary>
        void cell_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //Propagate the event
            string propertyName = XlsDocument.ColumnFromNumber((sender as XlsCell).ColumnIndex);
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged(propertyName);
            }

            if (e.PropertyName == "FormulaError")
            {
                OnPropertyChanged("FormulaError");
            }
        }

        void cell_CellFormulaValueError(object sender, XlsCellValueChangingEventArgs e)
        {
            OnCellFormulaValueError(e);
        }

        #region Property
        public int RowIndex => _rowIndex;

        /// <summary>
        /// An index outside 0 to 25 gives null rather than throwing, so index 26 returns null and
        /// 25 returns the last cell.
        /// </summary>
        public XlsCell this[int columnIndex] => columnIndex < 0 || columnIndex >= NbCell ? null : _Cells[columnIndex];

        public XlsTable XlsTable => _xlsTable;
        #endregion

        #region Implémentation de l'interface IDataError
        /// <summary>
        /// Both IDataErrorInfo members return a constant without looking at any cell.
        /// </summary>
        public string Error => "";

        public string this[string columnName] => "";
        #endregion

        #region Properties
        /// <summary>
        /// Each letter property reads or writes a fixed cell, from A at index 0 to Z at 25. A write
        /// goes through XlsCell.Value, whose PropertyChanged comes back through
        /// cell_PropertyChanged as a row notification.
        /// </summary>
        public object A
        {
            get => _Cells[0].Value;
            set => _Cells[0].Value = value;
        }

        public object B
        {
            get => _Cells[1].Value;
            set => _Cells[1].Value = value;
        }

        public object C
        {
            get => _Cells[2].Value;
            set => _Cells[2].Value = value;
        }

        public object D
        {
            get => _Cells[3].Value;
            set => _Cells[3].Value = value;
        }

        public object E
        {
            get => _Cells[4].Value;
            set => _Cells[4].Value = value;
        }

        public object F
        {
            get => _Cells[5].Value;
            set => _Cells[5].Value = value;
        }

        public object G
        {
            get => _Cells[6].Value;
            set => _Cells[6].Value = value;
        }

        public object H
        {
            get => _Cells[7].Value;
            set => _Cells[7].Value = value;
        }

        public object I
        {
            get => _Cells[8].Value;
            set => _Cells[8].Value = value;
        }

        public object J
        {
            get => _Cells[9].Value;
            set => _Cells[9].Value = value;
        }

        public object K
        {
            get => _Cells[10].Value;
            set => _Cells[10].Value = value;
        }

        public object L
        {
            get => _Cells[11].Value;
            set => _Cells[11].Value = value;
        }

        public object M
        {
            get => _Cells[12].Value;
            set => _Cells[12].Value = value;
        }

        public object N
        {
            get => _Cells[13].Value;
            set => _Cells[13].Value = value;
        }

        public object O
        {
            get => _Cells[14].Value;
            set => _Cells[14].Value = value;
        }

        public object P
        {
            get => _Cells[15].Value;
            set => _Cells[15].Value = value;
        }

        public object Q
        {
            get => _Cells[16].Value;
            set => _Cells[16].Value = value;
        }

        public object R
        {
            get => _Cells[17].Value;
            set => _Cells[17].Value = value;
        }

        public object S
        {
            get => _Cells[18].Value;
            set => _Cells[18].Value = value;
        }

        public object T
        {
            get => _Cells[19].Value;
            set => _Cells[19].Value = value;
        }

        public object U
        {
            get => _Cells[20].Value;
            set => _Cells[20].Value = value;
        }

        public object V
        {
            get => _Cells[21].Value;
            set => _Cells[21].Value = value;
        }

        public object W
        {
            get => _Cells[22].Value;
            set => _Cells[22].Value = value;
        }

        public object X
        {
            get => _Cells[23].Value;
            set => _Cells[23].Value = value;
        }

        public object Y
        {
            get => _Cells[24].Value;
            set => _Cells[24].Value = value;
        }

        public object Z
        {
            get => _Cells[25].Value;
            set => _Cells[25].Value = value;
        }
        #endregion

        /// <summary>
        /// With no subscriber the args get Cancel set to true. With a subscriber, the subscriber
        /// decides, and null args are passed to it as they are.
        /// </summary>
        virtual protected void OnCellFormulaValueError(XlsCellValueChangingEventArgs e)
        {
            if (this.CellFormulaValueError != null)
                CellFormulaValueError(this, e);
            else if (e != null)
                e.Cancel = true;
        }

        #region IDisposable Membres

        /// <summary>
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method. Afterwards the cell array is null, so the indexer, the letter properties or a
        /// second Dispose throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            int col;
            for (col = 0; col < NbCell; col++)
            {
                _Cells[col].CellFormulaValueError -= new XlsCellValueChangingEventHandler(cell_CellFormulaValueError);
                _Cells[col].PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(cell_PropertyChanged);
                _Cells[col].Dispose();
                _Cells[col] = null;
            }

            _Cells = null;
            _xlsTable = null;
        }

        #endregion
    }

    /// <summary>
    /// The row list of one sheet, with all 300 rows created at once and no adding or removing
    /// through binding.
    /// </summary>
    public class XlsTable : System.ComponentModel.BindingList<XlsRow>, IDisposable
    {
        #region Propriétés d'inscription
        public event XlsCellValueChangingEventHandler CellFormulaValueError;

        /// <summary>
        /// Uses only the low 24 bits as red, green and blue, with alpha forced to 255. For example,
        /// 0x336699 gives R 51, G 102 and B 153, and any bits above bit 23 are ignored.
        /// </summary>
        public static Color GetColor(int xlsColorValue)
        {
            return Color.FromArgb(255,
                (byte)((xlsColorValue & 0xFF0000) >> 16),
                (byte)((xlsColorValue & 0xFF00) >> 8),
                (byte)(xlsColorValue & 0xFF)
                    );
        }

        public int GetColWidth(int col)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            return _xlsDocument.WorkBook.getColWidth(col);
        }

        /// <summary>
        /// Pattern 0 takes the background colour and pattern 1 the foreground colour. Any other
        /// pattern leaves the value at 0, which GetColor turns into opaque black.
        /// </summary>
        public Color GetCellColor(int row, int col)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;

            RangeStyle style = _xlsDocument.WorkBook.getRangeStyle(row, col, row, col);
            short patternType = style.Pattern;
            int colorvalue = 0;

            switch (patternType)
            {
                case 0:
                    colorvalue = style.PatternBG;
                    break;
                case 1:
                    colorvalue = style.PatternFG;
                    break;
                default:
                    break;
            }

            return GetColor(colorvalue);
        }
        #endregion

        public const int NbRow = 300;
        private XlsDocument _xlsDocument = null;
        private int _indexSheet = -1;

        #region Constructeur
        /// <summary>
        /// AllowNew and AllowRemove are turned off so bound controls cannot change the fixed row
        /// set. The document is not checked for null here, so a null document only fails on the
        /// first workbook call. Each row's error event is routed to this table before the row is
        /// added.
        /// </summary>
        public XlsTable(XlsDocument xlsDocument, int indexSheet)
        {
            _indexSheet = indexSheet;
            this.AllowNew = false;
            this.AllowRemove = false;
            _xlsDocument = xlsDocument;
            int row;
            for (row = 0; row < NbRow; row++)
            {
                XlsRow xlsRow = new XlsRow(this, row);
                xlsRow.CellFormulaValueError += new XlsCellValueChangingEventHandler(xlsRow_CellFormulaValueError);
                this.Add(xlsRow);
            }
        }
        #endregion

        public XlsDocument XlsDocument
        {
            get
            {
                return _xlsDocument;
            }
        }

        public int IndexSheet
        {
            get { return _indexSheet; }
        }

        /// <summary>
        /// Like every method here that uses a range name, this first selects the sheet by setting
        /// WorkBook.Sheet, because the workbook resolves names on its current sheet. That setting
        /// stays in place for every table of the same document.
        /// </summary>
        public string GetRangeText(string rangeName)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            return _xlsDocument.WorkBook.getText(rangeName);
        }

        public double GetRangeNumber(string rangeName)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            return _xlsDocument.WorkBook.getNumber(rangeName);
        }

        public string GetRangeFormula(string rangeName)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            return _xlsDocument.WorkBook.getFormula(rangeName);
        }

        public void SetRangeText(string rangeName, string text)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            _xlsDocument.WorkBook.setText(rangeName, text);
        }

        public void SetRangeNumber(string rangeName, double number)
        {
            _xlsDocument.WorkBook.Sheet = _indexSheet;
            _xlsDocument.WorkBook.setNumber(rangeName, number);
        }

        /// <summary>
        /// SetNumber and SetText pass the sheet index with the call instead of setting
        /// WorkBook.Sheet.
        /// </summary>
        public void SetNumber(int row, int col, double number)
        {
            _xlsDocument.WorkBook.setNumber(_indexSheet, row, col, number);
        }

        public void SetText(int row, int col, string text)
        {
            _xlsDocument.WorkBook.setText(_indexSheet, row, col, text);
        }

        /// <summary>
        /// Reads the name by sheet index, so the current sheet is not set here.
        /// </summary>
        public string Name => _xlsDocument.WorkBook.getSheetName(_indexSheet);

        /// <summary>
        /// Selects this table's sheet before reading, since the workbook reports the last column
        /// and row of the current sheet.
        /// </summary>
        public int LastCol
        {
            get
            {
                _xlsDocument.WorkBook.Sheet = _indexSheet;
                return _xlsDocument.WorkBook.LastCol;
            }
        }

        /// <summary>
        /// Selects the sheet first for the same reason as LastCol.
        /// </summary>
        public int LastRow
        {
            get
            {
                _xlsDocument.WorkBook.Sheet = _indexSheet;
                return _xlsDocument.WorkBook.LastRow;
            }
        }

        #region IDisposable Membres

        /// <summary>
        /// Walks from the last row to the first, unhooking and disposing each row, but the rows
        /// stay in the list. The document itself is not disposed, only released.
        /// </summary>
        public void Dispose()
        {
            for (int row = this.Count - 1; row >= 0; row--)
            {
                XlsRow xlsRow = this[row];
                xlsRow.CellFormulaValueError -= new XlsCellValueChangingEventHandler(xlsRow_CellFormulaValueError);
                xlsRow.Dispose();
            }

            _xlsDocument = null;
        }

        #endregion

        /// <summary>
        /// Forwards the row's args without change, so cancellation set above reaches the cell.
        /// </summary>
        void xlsRow_CellFormulaValueError(object sender, XlsCellValueChangingEventArgs e)
        {
            OnCellFormulaValueError(e);
        }

        /// <summary>
        /// Follows the same rule as the row's version, cancelling the args when no one subscribes
        /// at the table level.
        /// </summary>
        virtual protected void OnCellFormulaValueError(XlsCellValueChangingEventArgs e)
        {
            if (this.CellFormulaValueError != null)
                CellFormulaValueError(this, e);
            else if (e != null)
                e.Cancel = true;
        }
    }
}
