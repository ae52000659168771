/*
 * Imports suppliers, and optionally their addresses, from a single Excel file by sending it to the
 * backend. The ImportOptions held in _options are edited through the options dialog, or set,
 * serialized and deserialized by the host. BgwImportDoWork turns the chosen columns into column
 * numbers in a SupplierImportOptionsDto and streams the file with that DTO to
 * BackendApiCallerStockMgr.ImportSuppliers. It writes any returned row errors to the worker's log.
 * It then waits, pumping messages, until _hasError is set by a failure or by the worker's
 * ValidatedAction event.
 */
using DevComponents.DotNetBar.Layout;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using ZalneBex;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    /// <summary>
    /// The same options object is used by the dialog, by serialization and by the work method, so
    /// each sees changes made through the others until SetOptions or DeserializeOptions replaces
    /// it.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo(NormeLinMenuCategory.None)]
    public class Import : BackgroundImport, IDataImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        /// <summary>
        /// Set by SetReadOnly and handed to the options dialog manager.
        /// </summary>
        private bool _isReadOnly;

        /// <summary>
        /// Import options
        /// </summary>
        private ImportOptions _options;

        /// <summary>
        /// Becomes true on an exception in BgwImportDoWork or when the worker raises
        /// ValidatedAction. The finally block of BgwImportDoWork loops until it is true. It is only
        /// ever set to true in this class.
        /// </summary>
        private bool _hasError;

        /// <summary>
        /// Flag indicating whether or not optional Options are available.
        /// </summary>
        public override bool HasOptions => true;

        /// <summary>
        /// Provides Name property.
        /// </summary>
        public override string Name => "#Suppliers from Excel";

        /// <summary>
        /// Provides SingleFile property.
        /// Can only import a single file.
        /// </summary>
        public override bool SingleFile => true;

        public override bool LookInSubFolders => false;

        /// <summary>
        ///  Constructor.
        /// </summary>
        public Import()
        {
            //Set default import options
            _options = new ImportOptions();

            // Start log mode for background import
            bgwImport.StartLogMode(true);
        }
        /// <summary>
        /// Runs on the worker. It builds the DTO from _options, posts the file, and logs row
        /// errors. In finally it ends log mode, waits for _hasError and then unhooks the
        /// ValidatedAction handler.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            IContext context = null;
            try
            {
                bgwImport.LogEnabled = true;
                // Hooked for each run and removed in finally, so repeated runs do not stack
                // handlers. This handler is what ends the wait loop below.
                bgwImport.ValidatedAction += BgwImport_ValidatedAction;
                context = new ContextBase();
                // Called before context.CpyId is read into the DTO.
                WebApiHelper.UpdateConnectedUserInfo(context);
                // The worker argument is taken as a string array, and only its first path is used,
                // matching SingleFile. A non-array argument makes the cast null, so the index
                // throws and control goes to the catch.
                string filePath = (e.Argument as string[])[0];
                // The reader only holds the file stream. Its BaseStream is what gets sent, and it
                // stays open until the backend call returns.
                using (StreamReader sr = new StreamReader(filePath))
                {
                    string fileName = Path.GetFileName(filePath);
                    // Turns a column setting into the number placed in the DTO. A selected column
                    // gives its index plus one, so ColumnIndex 0 gives 1 and 4 gives 5. An
                    // unselected column gives 0.
                    int GetColumnNumber(ExcelImportColumnInfo excelImportColumnInfo)
                    {
                        return excelImportColumnInfo.ImportColumn ? excelImportColumnInfo.ColumnIndex + 1 : 0;
                    }

                    //Setup Dto
                    var importSupplierOptionsDto = new SupplierImportOptionsDto()
                    {
                        CompanyId = context.CpyId,
                        FirstRowNumberToImport = this._options.FirstRowNumberToImport,
                        SupplierNameColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierNameColumnNumber),
                        SupplierDescriptionColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierDescriptionColumnNumber),
                        SupplierCodeColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierCodeColumnNumber),
                        SupplierComment1ColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierComment1ColumnNumber),
                        SupplierComment2ColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierComment2ColumnNumber),
                        SupplierTypeColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierTypeColumnNumber),
                        SupplierSubContractorCompanyIdColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierSubContractorCompanyIdColumnNumber),
                        SupplierSubContractorIsDetailedFeedbackColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierSubContractorIsDetailedFeedbackColumnNumber),
                        SupplierSubContractorIsAutoFeedbackColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierSubContractorIsAutoFeedbackColumnNumber),
                        SupplierExternalIdColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierExternalIdColumnNumber),
                        SupplierUnitSystemColumnNumber = GetColumnNumber(this._options.SupplierColumnSettings.SupplierUnitSystemColumnNumber),
                        IsAddressImportEnabled = this._options.IsAddressImportEnabled
                    };
                    // Address column numbers are set only when address import is on; otherwise
                    // they keep whatever the DTO starts with.
                    if (importSupplierOptionsDto.IsAddressImportEnabled)
                    {
                        importSupplierOptionsDto.AddressNameColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressNameColumnNumber);
                        importSupplierOptionsDto.AddressDescriptionColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressDescriptionColumnNumber);
                        importSupplierOptionsDto.AddressCountryColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressCountryColumnNumber);
                        importSupplierOptionsDto.AddressCityColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressCityColumnNumber);
                        importSupplierOptionsDto.AddressStateColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressStateColumnNumber);
                        importSupplierOptionsDto.AddressLine1ColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressLine1ColumnNumber);
                        importSupplierOptionsDto.AddressLine2ColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressLine2ColumnNumber);
                        importSupplierOptionsDto.AddressZipCodeColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressZipCodeColumnNumber);
                        importSupplierOptionsDto.AddressEmailColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressEmailColumnNumber);
                        importSupplierOptionsDto.AddressPhoneColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressPhoneColumnNumber);
                        importSupplierOptionsDto.AddressFaxColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressFaxColumnNumber);
                        importSupplierOptionsDto.AddressContactColumnNumber = GetColumnNumber(this._options.AddressColumnSettings.AddressContactColumnNumber);
                    }
                    //Use BackendMgr.
                    BackendApiCallerStockMgr stockMgr = new BackendApiCallerStockMgr(context, ContributorRole.Reader);
                    // Pairs the open stream with the bare file name, without its folders.
                    var fileParam = new FileParameter(sr.BaseStream, fileName);
                    // Null or an empty list means nothing is logged and progress is not reported
                    // here.
                    List<ISupplierImportResultDto> errorList = stockMgr.ImportSuppliers(importSupplierOptionsDto, fileParam);
                    if (errorList != null && errorList.Any())
                    {
                        // Caches translations by KeyTrad, so each distinct key is translated once
                        // per run, however many rows share it.
                        Dictionary<string, string> errorMessages = new Dictionary<string, string>();
                        string errorCaption = Traduction.TradWord("#ErrorCaption");
                        string tradLineNumber = Traduction.TradWord("#LineNumber");
                        string errorMessage = "";

                        // Show the errors
                        foreach (var item in errorList)
                        {
                            string columnNameErr = string.Format("{0} {1}", tradLineNumber, item.Index).If(item.Index != null);
                            string details = ("\nDetails : " + item.Details).If(!string.IsNullOrEmpty(item.Details));

                            string tradErrMsg;
                            // On a cache miss the key is translated, with the key itself passed as
                            // the second argument, and then stored.
                            if (!errorMessages.TryGetValue(item.KeyTrad, out tradErrMsg))
                            {
                                tradErrMsg = Traduction.TradWord(item.KeyTrad, item.KeyTrad, false);
                                errorMessages.Add(item.KeyTrad, tradErrMsg);
                            }
                            // Each error appends one line: caption, LineNumber, row fragment,
                            // translated message, details, then a newline.
                            errorMessage += String.Format("{0} {1} {2} : {3} {4} {5}",
                                errorCaption, item.LineNumber, columnNameErr, tradErrMsg, details, Environment.NewLine);
                        }
                        // All errors go to the log as one message, after which progress is set to
                        // 100.
                        bgwImport.AddLogMessage(errorMessage);
                        bgwImport.ReportProgress(100);

                    }
                }
            }
            catch (Exception ex)
            {
                // Set before rethrowing so the wait loop in finally can exit.
                _hasError = true;
                throw ex;
            }
            finally
            {
                bgwImport.EndLogMode();
                // Keeps the worker here, pumping messages, until _hasError is true, either from
                // the catch above or from BgwImport_ValidatedAction. After a run with no
                // exception, leaving this loop depends on ValidatedAction being raised.
                while (!_hasError)
                {
                    Application.DoEvents();
                }
                // Unhooked only after the wait, since this handler is what ends it.
                bgwImport.ValidatedAction -= BgwImport_ValidatedAction;
            }
        }

        /// <summary>
        /// Provides GetFileFilter method.
        /// </summary>
        /// <returns>File filter.</returns>
        public override string GetFileFilter()
        {
            // The pattern lists .xls and .xlsx explicitly so both workbook formats are shown.
            return "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
        }

        /// <summary>
        /// Provides ShowDialogOptions method.
        /// </summary>
        /// <returns>Dialog result.</returns>
        public override DialogResult ShowDialogOptions()
        {
            // CheckLicense returns true in this class, so this throws only if an override returns
            // false.
            if (!CheckLicense()) throw new ProtectException();
            var result = DialogResult.None;
            // The manager binds the form directly to _options, so edits in the dialog go into this
            // same object.
            using (var formMgr = new FormImportOptionsManager(_options, _isReadOnly))
            {
                formMgr.Load();
                result = formMgr.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Provides SetOptions method.
        /// </summary>
        /// <param name="options">Options to set.</param>
        public override void SetOptions(LinkOptions options)
        {
            // Null keeps the current options. Any object that is not an ImportOptions throws.
            if (options != null)
            {
                var forcedOptions = options as ImportOptions;
                if (forcedOptions == null) throw new ArgumentOutOfRangeException();
                _options = forcedOptions;
            }
        }

        /// <summary>
        /// Provides GetOptions method.
        /// </summary>
        /// <returns>Options.</returns>
        public override LinkOptions GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Provides SerializeOptions method.
        /// </summary>
        /// <returns>XML representation of options.</returns>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        /// <summary>
        /// Provides DeserializeOptions method.
        /// </summary>
        /// <param name="xml">XML string.</param>
        public override void DeserializeOptions(string xml)
        {
            // A failed cast or a null result falls back to new defaults: first row 1, address
            // import on and new column settings objects.
            _options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_options == null) _options = new ImportOptions();
        }

        /// <summary>
        /// Provides CheckLicense method.
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            // Returns true here, so ShowDialogOptions passes its check.
            return true;
        }

        #region IDataImport interface

        /// <summary>
        /// Provides SetReadOnly method.
        /// </summary>
        /// <param name="value">Flag indicating whether or not SetReadOnly is true.</param>
        public void SetReadOnly(bool value)
        {
            _isReadOnly = value;
        }

        /// <summary>
        /// Provides GetResult method.
        /// The Import interface has no results.
        /// </summary>
        /// <returns>ILinkImportResult</returns>
        public ILinkImportResult GetResult()
        {
            // Row errors reach only the worker's log in BgwImportDoWork; no result object is
            // built.
            return null;
        }

        #endregion

        #region Private

        /// <summary>
        /// Get a workbook from an excel file.
        /// </summary>
        /// <param name="path">Excel file path.</param>
        /// <returns>WorkBook.</returns>
        private static SpWorkBook CreateWorkBook(string path)
        {
            // Blank or whitespace paths are rejected before any workbook is created.
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentNullException("path");
            var workBook = new SpWorkBook();
            try
            {
                // The extension check ignores case through ToUpper. For example, data.Xlsx gives
                // .XLSX and is read with readXLSX. Any other extension throws.
                string ext = Path.GetExtension(Path.GetFileName(path)).ToUpper();
                if (ext == ".XLS")
                {
                    workBook.read(path);
                }
                else if (ext == ".XLSX")
                {
                    workBook.readXLSX(path);
                }
                else
                {
                    throw new FileLoadException("#Wrong fileformat");
                }
                return workBook;
            }
            catch (Exception e)
            {
                // The workbook is disposed on any failure, including the wrong-format case, so
                // only a fully read workbook is returned. The caller then owns it.
                if (workBook != null) workBook.Dispose();
                throw e;
            }
        }

        /// <summary>
        /// Setting the flag releases the wait loop in the finally block of BgwImportDoWork.
        /// </summary>
        private void BgwImport_ValidatedAction(object sender, EventArgs e)
        {
            _hasError = true;
        }
        #endregion

        /// <summary>
        /// Rethrows the save error's exception on whichever thread raised the event.
        /// </summary>
        private void bgwImport_Error(object sender, NormeLin.NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }
    }
}
