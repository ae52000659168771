/*
 * Turns an XLS, XLSX or CSV stream into a list of raw supplier rows, with optional address fields,
 * according to caller-supplied column numbers. Import first checks its arguments, then loads the
 * workbook by file extension. It then checks the column options, which also fixes the minimum row
 * width, and reads every sheet in turn. Local functions share the workbook, the options, the width
 * and the current row through captured variables, so ValidateOptions must run before any sheet is
 * read. Bad input stops the import with a LogicException rather than skipping rows.
 */
using SmartXLS;

using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Services;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Stock;

using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Logic.Services.Stock.IO
{
    internal static partial class SupplierImport
    {
        /// <summary>
        /// Holds one imported row's cells as they were read, not converted: trimmed text, the value
        /// from getNumber, or null for an empty or unmapped cell.
        /// </summary>
        internal class SupplierImportRow
        {
            /// <summary>
            /// Zero-based row index within its own sheet; rows from different sheets can share a
            /// value.
            /// </summary>
            public Int32 RowIndex { get; set; }

            /// <summary>
            /// Object-typed because a cell may come back as text, a number or null, and conversion
            /// is left to the caller.
            /// </summary>
            public Object SupplierName { get; set; }

            public Object SupplierDescription { get; set; }

            public Object SupplierCode { get; set; }

            public Object SupplierComment1 { get; set; }

            public Object SupplierComment2 { get; set; }

            public Object SupplierType { get; set; }

            public Object SupplierSubContractorCompanyId { get; set; }

            public Object SupplierSubContractorIsDetailedFeedback { get; set; }

            public Object SupplierSubContractorIsAutoFeedback { get; set; }

            public Object SupplierExternalId { get; set; }

            public Object SupplierUnitSystem { get; set; }

            public Object AddressName { get; set; }

            public Object AddressDescription { get; set; }

            public Object AddressLine1 { get; set; }

            public Object AddressLine2 { get; set; }

            public Object AddressCity { get; set; }

            public Object AddressZipCode { get; set; }

            public Object AddressState { get; set; }

            public Object AddressCountry { get; set; }

            public Object AddressPhone { get; set; }

            public Object AddressFax { get; set; }

            public Object AddressEmail { get; set; }

            public Object AddressContact { get; set; }

            public Object AddressType { get; set; }
        }

        /// <summary>
        /// Column numbers in the options are one-based, and 0 means an optional column is not
        /// mapped. The returned list gathers rows from all sheets in sheet order, and it is empty
        /// when the workbook has no sheets.
        /// </summary>
        public static List<SupplierImportRow> Import(String fileName, Stream fileContent, ISupplierImportOptionsDto supplierImportOptions)
        {
            String _fileName = fileName;

            WorkBook _workBook = default(WorkBook);

            Stream _fileContent = default(Stream);

            ISupplierImportOptionsDto _supplierImportOptions = default(ISupplierImportOptionsDto);

            Int32 _maxColumnNumber = default(Int32);

            List<SupplierImportRow> _importedRows = default(List<SupplierImportRow>);

            _fileContent = fileContent;
            _supplierImportOptions = supplierImportOptions;

            // The three argument checks run before any workbook is created, so a missing name,
            // stream or options object fails without reading anything.
            if(String.IsNullOrEmpty(_fileName))
            {
                throw new LogicException(ZalneBex.Enums.ErrorCode.Error, null, ResourceHelper.GetResourceString(Resource.Begin_fileNameIsNullOrEmpty)); 
            }

            if(_fileContent == null)
            {
                throw new LogicException(ZalneBex.Enums.ErrorCode.Error, null, ResourceHelper.GetResourceString(Resource.Begin_fileContentIsNull));
            }

            if(_supplierImportOptions == null)
            {
                throw new LogicException(ZalneBex.Enums.ErrorCode.Error, null, ResourceHelper.GetResourceString(Resource.Begin_supplierImportOptionsIsNull));
            }

            // The maximum column number starts at 0 and is raised only by the column checks in
            // ValidateOptions.
            _maxColumnNumber = 0;

            _importedRows = new List<SupplierImportRow>();

            _workBook = new WorkBook();

            // ReadWorkBook and ValidateOptions either return true or throw, so in practice the
            // sheet count is the only thing that can skip the loop.
            if(ReadWorkBook())
            {
                if(ValidateOptions() && _workBook.NumSheets > 0)
                {
                    for(Int32 _sheetIdx = 0;_sheetIdx < _workBook.NumSheets; _sheetIdx++)
                    {
                        // Setting Sheet changes which sheet the later getType, getText, getNumber,
                        // LastRow and LastCol calls in ImportSheet read.
                        _workBook.Sheet = _sheetIdx;

                        ImportSheet();
                    }
                }
            }

            return _importedRows;

            // The format is chosen only from the file name's extension, not from the stream
            // content; the comparison ignores case because the extension is upper-cased.
            Boolean ReadWorkBook()
            {
                String _extension = Path.GetExtension(_fileName)?.ToUpperInvariant();

                switch(_extension)
                {
                    case ".XLS":
                        _workBook.read(_fileContent);
                        break;
                    case ".XLSX":
                        _workBook.readXLSX(_fileContent);
                        break;
                    case ".CSV":
                        _workBook.readCSV(_fileContent);
                        break;
                    // A name with no extension gives an empty extension, and it ends up here like
                    // any other unsupported type, with the extension added to the message.
                    default:
                        throw new LogicException(ZalneBex.Enums.ErrorCode.InvalidInputData, Localizer.GetResource(Resource.Format), String.Concat(Localizer.GetResource(Resource.ForSupplierImportOnly, true), _extension));
                }

                return true;
            }

            // Checks every configured column number and keeps the largest in _maxColumnNumber, the
            // minimum number of cells each imported row must have.
            Boolean ValidateOptions()
            {
                // Writes back into the caller's options object, so a value of 0 or less becomes 1
                // there as well as for this import.
                if(_supplierImportOptions.FirstRowNumberToImport <= 0)
                {
                    _supplierImportOptions.FirstRowNumberToImport = 1;
                }

                // The supplier name column must be mapped to a positive number; the other supplier
                // columns may be 0, meaning not mapped.
                CheckRequiredColumn(_supplierImportOptions.SupplierNameColumnNumber, "SupplierName");
                CheckOptionalColumn(_supplierImportOptions.SupplierDescriptionColumnNumber, "SupplierDescription");
                CheckOptionalColumn(_supplierImportOptions.SupplierCodeColumnNumber, "SupplierCode");
                CheckOptionalColumn(_supplierImportOptions.SupplierComment1ColumnNumber, "SupplierComment1");
                CheckOptionalColumn(_supplierImportOptions.SupplierComment2ColumnNumber, "SupplierComment2");
                CheckOptionalColumn(_supplierImportOptions.SupplierTypeColumnNumber, "SupplierType");
                CheckOptionalColumn(_supplierImportOptions.SupplierSubContractorCompanyIdColumnNumber, "SupplierSubContractorCompanyId");
                CheckOptionalColumn(_supplierImportOptions.SupplierSubContractorIsDetailedFeedbackColumnNumber, "SupplierSubContractorIsDetailedFeedback");
                CheckOptionalColumn(_supplierImportOptions.SupplierSubContractorIsAutoFeedbackColumnNumber, "SupplierSubContractorIsAutoFeedback");
                CheckOptionalColumn(_supplierImportOptions.SupplierExternalIdColumnNumber, "SupplierExternalId");
                CheckOptionalColumn(_supplierImportOptions.SupplierUnitSystemColumnNumber, "SupplierUnitSystem");

                // Address columns count toward the required width only when address import is on,
                // and they are only read in that case.
                if(_supplierImportOptions.IsAddressImportEnabled)
                {
                    CheckRequiredColumn(_supplierImportOptions.AddressNameColumnNumber, "AddressName");
                    CheckOptionalColumn(_supplierImportOptions.AddressDescriptionColumnNumber, "AddressDescription");
                    CheckOptionalColumn(_supplierImportOptions.AddressLine1ColumnNumber, "AddressLine1");
                    CheckOptionalColumn(_supplierImportOptions.AddressLine2ColumnNumber, "AddressLine2");
                    CheckOptionalColumn(_supplierImportOptions.AddressCityColumnNumber, "AddressCity");
                    CheckOptionalColumn(_supplierImportOptions.AddressZipCodeColumnNumber, "AddressZipCode");
                    CheckOptionalColumn(_supplierImportOptions.AddressStateColumnNumber, "AddressState");
                    CheckOptionalColumn(_supplierImportOptions.AddressCountryColumnNumber, "AddressCountry");
                    CheckOptionalColumn(_supplierImportOptions.AddressPhoneColumnNumber, "AddressPhone");
                    CheckOptionalColumn(_supplierImportOptions.AddressFaxColumnNumber, "AddressFax");
                    CheckOptionalColumn(_supplierImportOptions.AddressEmailColumnNumber, "AddressEmail");
                    CheckOptionalColumn(_supplierImportOptions.AddressContactColumnNumber, "AddressContact");
                }

                return true;
            }

            // Throws when a required column is 0 or negative, using the property name as the
            // message, and otherwise counts it toward the row width.
            void CheckRequiredColumn(Int32 columnNumber, String propertyName)
            {
                if(columnNumber <= 0)
                {
                    throw new LogicException(ZalneBex.Enums.ErrorCode.Error, null, propertyName);
                }

                UpdateMaxColumnNumber(columnNumber);
            }

            // A value of 0 passes here and leaves the maximum unchanged, because
            // UpdateMaxColumnNumber keeps only larger values.
            void CheckOptionalColumn(Int32 columnNumber, String propertyName)
            {
                if(columnNumber < 0)
                {
                    throw new LogicException(ZalneBex.Enums.ErrorCode.WrongInput, Localizer.GetResource(Resource.AssignedValueIsWrong), String.Format(Localizer.GetResource(Resource.XIsInvalid), propertyName, columnNumber));
                }

                UpdateMaxColumnNumber(columnNumber);
            }

            // Example: mapping name to 3, code to 5 and description to 0 leaves 5, so every row
            // must hold at least five cells.
            void UpdateMaxColumnNumber(Int32 newColumnNumber)
            {
                _maxColumnNumber = newColumnNumber > _maxColumnNumber ? newColumnNumber : _maxColumnNumber;
            }

            // Checks the first row to import, then reads every row from there to the sheet's
            // LastRow. A row is added only when it has a non-null cell and is wide enough;
            // otherwise the whole import stops.
            void ImportSheet()
            {
                // Turns the one-based option into a zero-based row index; for example
                // FirstRowNumberToImport 2 gives index 1, so the sheet's first row is skipped.
                Int32 _firstRowIdx = _supplierImportOptions.FirstRowNumberToImport - 1;

                Int32 _rowIdx = _firstRowIdx;

                List<Object> _rowData = default(List<Object>);

                // The first row to import must have at least one non-null cell and enough cells.
                // Otherwise the import fails before any row from this sheet is added.
                if(ReadRow() == false || _rowData.Count < _maxColumnNumber)
                {
                    throw new LogicException(ZalneBex.Enums.ErrorCode.InvalidInputData, Localizer.GetResource(Resource.ExcelDataTitle), String.Format(Localizer.GetResource(Resource.ExcelParser_InvalidRowData), _rowData.Count, System.Environment.NewLine, _maxColumnNumber - 1));
                }

                _rowIdx = _firstRowIdx;

                // The loop starts again at the first row, so the row just checked is read a second
                // time and imported as normal data.
                while(_rowIdx <= _workBook.LastRow)
                {
                    if(ReadRow())
                    {
                        // The count must reach _maxColumnNumber because the largest mapped
                        // one-based column n is read from zero-based position n - 1.
                        if(_rowData.Count >= _maxColumnNumber)
                        {
                            _importedRows.Add(new SupplierImportRow
                                                {
                                                    RowIndex = _rowIdx,
                                                    SupplierName = GetCellValue(_supplierImportOptions.SupplierNameColumnNumber),
                                                    SupplierDescription = GetCellValue(_supplierImportOptions.SupplierDescriptionColumnNumber),
                                                    SupplierCode = GetCellValue(_supplierImportOptions.SupplierCodeColumnNumber),
                                                    SupplierComment1 = GetCellValue(_supplierImportOptions.SupplierComment1ColumnNumber),
                                                    SupplierComment2 = GetCellValue(_supplierImportOptions.SupplierComment2ColumnNumber),
                                                    SupplierType = GetCellValue(_supplierImportOptions.SupplierTypeColumnNumber),
                                                    SupplierSubContractorCompanyId = GetCellValue(_supplierImportOptions.SupplierSubContractorCompanyIdColumnNumber),
                                                    SupplierSubContractorIsDetailedFeedback = GetCellValue(_supplierImportOptions.SupplierSubContractorIsDetailedFeedbackColumnNumber),
                                                    SupplierSubContractorIsAutoFeedback = GetCellValue(_supplierImportOptions.SupplierSubContractorIsAutoFeedbackColumnNumber),
                                                    SupplierExternalId = GetCellValue(_supplierImportOptions.SupplierExternalIdColumnNumber),
                                                    SupplierUnitSystem = GetCellValue(_supplierImportOptions.SupplierUnitSystemColumnNumber),
                                                    AddressName = GetAddressCellValue(_supplierImportOptions.AddressNameColumnNumber),
                                                    AddressDescription = GetAddressCellValue(_supplierImportOptions.AddressDescriptionColumnNumber),
                                                    AddressLine1 = GetAddressCellValue(_supplierImportOptions.AddressLine1ColumnNumber),
                                                    AddressLine2 = GetAddressCellValue(_supplierImportOptions.AddressLine2ColumnNumber),
                                                    AddressCity = GetAddressCellValue(_supplierImportOptions.AddressCityColumnNumber),
                                                    AddressZipCode = GetAddressCellValue(_supplierImportOptions.AddressZipCodeColumnNumber),
                                                    AddressState = GetAddressCellValue(_supplierImportOptions.AddressStateColumnNumber),
                                                    AddressCountry = GetAddressCellValue(_supplierImportOptions.AddressCountryColumnNumber),
                                                    AddressPhone = GetAddressCellValue(_supplierImportOptions.AddressPhoneColumnNumber),
                                                    AddressFax = GetAddressCellValue(_supplierImportOptions.AddressFaxColumnNumber),
                                                    AddressEmail = GetAddressCellValue(_supplierImportOptions.AddressEmailColumnNumber),
                                                    AddressContact = GetAddressCellValue(_supplierImportOptions.AddressContactColumnNumber)
                                                });
                        }
                        else
                        {
                            throw new LogicException(ZalneBex.Enums.ErrorCode.InvalidInputData, Localizer.GetResource(Resource.ExcelDataTitle), String.Format(Localizer.GetResource(Resource.ExcelParser_InvalidColumnCount), _rowData.Count, System.Environment.NewLine, _maxColumnNumber - 1, System.Environment.NewLine, _rowIdx + 1));
                        }
                    }
                    else
                    {
                        // A row whose cells are all empty does not end the sheet; it stops the
                        // whole import, reporting its one-based row number.
                        throw new LogicException(ZalneBex.Enums.ErrorCode.InvalidInputData, Localizer.GetResource(Resource.ExcelDataTitle), String.Format(Localizer.GetResource(Resource.ExcelParser_NonContinuousSupplierData), _rowIdx + 1));
                    }

                    // Error messages inside this loop add 1 to the index to give a one-based row
                    // number, while RowIndex keeps the zero-based value.
                    _rowIdx = _rowIdx + 1;
                }

                // Fills _rowData with one entry per column from 0 to LastCol inclusive, so every
                // row read on a sheet has LastCol + 1 entries. It returns false when there are no
                // entries or when all of them are null.
                Boolean ReadRow()
                {
                    Int32 _nullCount = 0;

                    Int32 _columnIdx = 0;

                    _rowData = new List<Object>();

                    while(_columnIdx <= _workBook.LastCol)
                    {
                        // Type code 2 is read as trimmed text and codes 1, 3 and 4 through
                        // getNumber. Any other code is stored as null and counted, so a row of
                        // only such cells is treated as empty.
                        switch(_workBook.getType(_rowIdx, _columnIdx))
                        {
                            case 2:
                                _rowData.Add(_workBook.getText(_rowIdx, _columnIdx).Trim());
                                break;
                            case 1:
                            case 3:
                            case 4:
                                _rowData.Add(_workBook.getNumber(_rowIdx, _columnIdx));
                                break;
                            default:
                                _rowData.Add(null);
                                _nullCount += 1;
                                break;
                        }

                        _columnIdx += 1;
                    }

                    // Example: with LastCol 3 and two null cells, the count is 4 against 2 nulls,
                    // so the row is kept.
                    return _rowData.Count > 0 && _rowData.Count > _nullCount;
                }

                // Maps a one-based column number to the zero-based list; 0 gives null for an
                // unmapped optional column. ImportSheet has already checked the width, so a
                // positive number stays within range.
                Object GetCellValue(Int32 columnNumber)
                {
                    if(columnNumber > 0)
                    {
                        return _rowData[columnNumber - 1];
                    }
                    else
                    {
                        return null;
                    }
                }

                // Address columns are read only when address import is on.
                Object GetAddressCellValue(Int32 columnNumber) => _supplierImportOptions.IsAddressImportEnabled ? GetCellValue(columnNumber) : null;
            }
        }
    }
}
