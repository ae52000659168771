/*
 * Writes calculation inputs into a spreadsheet document and reads back one computed number. A
 * derived class supplies the field list, which maps template ranges to named ranges, and SetInfo,
 * which writes an info object through the SetDocumentValue overloads. Fill calls SetInfo once with
 * automatic recalculation off and then recalculates. GetResult reads the Result range from the
 * result table. Clear blanks every named field except Result, plus each cell written by row and
 * column, so the same document can be filled again; Dispose clears before dropping the document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base.Xls;

namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    public abstract class XlsBaseFiller : IDisposable
    {
        XlsFieldList _fieldList;
        XlsDocument _xlsDocument;
        bool _isDisposed;
        bool _isFill;
        bool _isValid;
        /// <summary>
        /// Cells written by row and column, kept so Clear can blank them; the set holds one entry
        /// per cell however often it is written.
        /// </summary>
        HashSet<Point> _touchCells;

        public bool IsDisposed { get { return _isDisposed; } }
        public bool IsFill { get { return _isFill; } }
        public bool IsValid { get { return _isValid; } }

        public XlsBaseFiller(XlsDocument xlsDocument)
        {
            if (xlsDocument == null) { throw new ArgumentNullException(nameof(xlsDocument)); }
            if (xlsDocument.IsDisposed) { throw new InvalidOperationException(); }

            _xlsDocument = xlsDocument;
            // BuildFieldList is a virtual call made from the base constructor, so a derived
            // override runs before the derived constructor body and cannot rely on fields that
            // body sets.
            _fieldList = BuildFieldList();
            var result = _xlsDocument.TableResul.GetRangeFormula(_fieldList[XlsTplRanges.Result].Name);
            // True only when the Result range holds a non-blank formula; null, empty or
            // whitespace-only text all give false. The constructor does not throw on such a
            // template, so callers must check IsValid themselves.
            _isValid = !string.IsNullOrEmpty(result) && !string.IsNullOrWhiteSpace(result);
            _touchCells = new HashSet<Point>();
        }

        protected abstract XlsFieldList BuildFieldList();
        protected abstract void SetInfo(XlsBaseInfo info);

        protected void SetDocumentValue(XlsTplRanges field, double value)
        {
            if (!_xlsDocument.IsDisposed)
            {
                _xlsDocument.TableVar.SetRangeNumber(_fieldList[field].Name, value);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        protected void SetDocumentValue(XlsTplRanges field, int value)
        {
            var name = _fieldList[field].Name;
            _xlsDocument.TableVar.SetRangeNumber(name, value);
        }
        protected void SetDocumentValue(XlsTplRanges field, string value)
        {
            var name = _fieldList[field].Name;
            _xlsDocument.TableVar.SetRangeText(name, value);
        }
        /// <summary>
        /// The Point is built as (row, column), so X is the row and Y the column, and Clear reads
        /// it back in the same order. For example, writing row 3, column 5 records Point(3,5), and
        /// Clear later blanks row 3, column 5.
        /// </summary>
        protected void SetDocumentValue(int rowIndex, int columnIndex, double value)
        {
            var cell = new Point(rowIndex, columnIndex);
            if (!_touchCells.Contains(cell)) { _touchCells.Add(cell); }
            _xlsDocument.TableVar.SetNumber(rowIndex, columnIndex, value);
        }
        protected void SetDocumentValue(int rowIndex, int columnIndex, int value)
        {
            var cell = new Point(rowIndex, columnIndex);
            if (!_touchCells.Contains(cell)) { _touchCells.Add(cell); }
            _xlsDocument.TableVar.SetNumber(rowIndex, columnIndex, value);
        }
        protected void SetDocumentValue(int rowIndex, int columnIndex, string value)
        {
            var cell = new Point(rowIndex, columnIndex);
            if (!_touchCells.Contains(cell)) { _touchCells.Add(cell); }
            _xlsDocument.TableVar.SetText(rowIndex, columnIndex, value);
        }
        /// <summary>
        /// Name and Category are written as text and every other property as a number. SEC goes to
        /// the section range, SRF to the linear area range and PDS to the linear weight range.
        /// </summary>
        protected void SetProfileInfo(XlsProfileInfo profileInfo)
        {
            if (profileInfo == null) { throw new ArgumentNullException(); }

            SetDocumentValue(XlsTplRanges.PartProfileName, Convert.ToString(profileInfo.Name));
            SetDocumentValue(XlsTplRanges.PartProfileCategory, Convert.ToString(profileInfo.Category));
            SetDocumentValue(XlsTplRanges.PartProfileSection, profileInfo.SEC);
            SetDocumentValue(XlsTplRanges.PartProfileR, profileInfo.R);
            SetDocumentValue(XlsTplRanges.PartProfileR1, profileInfo.R1);
            SetDocumentValue(XlsTplRanges.PartProfileR2, profileInfo.R2);
            SetDocumentValue(XlsTplRanges.PartProfileA, profileInfo.A);
            SetDocumentValue(XlsTplRanges.PartProfileA1, profileInfo.A1);
            SetDocumentValue(XlsTplRanges.PartProfileB, profileInfo.B);
            SetDocumentValue(XlsTplRanges.PartProfileB1, profileInfo.B1);
            SetDocumentValue(XlsTplRanges.PartProfileC, profileInfo.C);
            SetDocumentValue(XlsTplRanges.PartProfileC1, profileInfo.C1);
            SetDocumentValue(XlsTplRanges.PartProfileE, profileInfo.E);
            SetDocumentValue(XlsTplRanges.PartProfileE1, profileInfo.E1);
            SetDocumentValue(XlsTplRanges.PartProfileEx, profileInfo.EX);
            SetDocumentValue(XlsTplRanges.PartProfileEy, profileInfo.EY);
            SetDocumentValue(XlsTplRanges.PartProfileH, profileInfo.H);
            SetDocumentValue(XlsTplRanges.PartProfileH1, profileInfo.H1);
            SetDocumentValue(XlsTplRanges.PartProfileTr, profileInfo.TR);
            SetDocumentValue(XlsTplRanges.PartProfileTr1, profileInfo.TR1);
            SetDocumentValue(XlsTplRanges.PartProfilePrc, profileInfo.PRC);
            SetDocumentValue(XlsTplRanges.PartProfilePrc1, profileInfo.PRC1);
            SetDocumentValue(XlsTplRanges.PartProfileLinearArea, profileInfo.SRF);
            SetDocumentValue(XlsTplRanges.PartProfileLinearWeight, profileInfo.PDS);
        }
        /// <summary>
        /// Acts only once per fill cycle: a second call before Clear does nothing, even with
        /// different info. Automatic recalculation is switched off before SetInfo and one explicit
        /// Recalc follows; RecalcAuto is not switched back on here.
        /// </summary>
        public void Fill(XlsBaseInfo info)
        {

            if (!_isFill)
            {
                if (!_xlsDocument.IsDisposed)
                {
                    _xlsDocument.RecalcAuto = false;

                    SetInfo(info);
                    _xlsDocument.Recalc();

                    _isFill = true;

                    return;
                }

                // Reached only when the filler is not yet filled but the document is already
                // disposed.
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Does nothing unless Fill has run. If the document was disposed, no cells are written,
        /// but the tracked cells and the fill flag are still reset.
        /// </summary>
        public void Clear()
        {
            if (_isFill)
            {
                if (!_xlsDocument.IsDisposed)
                {
                    foreach (var field in _fieldList.Fields)
                    {
                        // Result is the one range read rather than written, so it keeps its
                        // content.
                        if (field.Key != XlsTplRanges.Result)
                        {
                            _xlsDocument.TableVar.SetRangeText(field.Name, string.Empty);
                        }
                    }

                    foreach (var cell in _touchCells)
                    {
                        _xlsDocument.TableVar.SetText(cell.X, cell.Y, string.Empty);
                    }
                }

                _touchCells.Clear();

                _isFill = false;
            }
        }
        /// <summary>
        /// Reads whatever the Result range holds now; it does not check IsFill.
        /// </summary>
        public double GetResult()
        {
            if (!_xlsDocument.IsDisposed)
            {
                return _xlsDocument.TableResul.GetRangeNumber(_fieldList[XlsTplRanges.Result].Name);
            }
            throw new InvalidOperationException();
        }
        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Clear must run while the document reference is still set, because it writes
                // through it.
                Clear();

                _xlsDocument = null;

                _isDisposed = true;
            }
        }

    }
}
