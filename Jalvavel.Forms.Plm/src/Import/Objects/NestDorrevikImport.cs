/*
 * Base class for nesting stock imports. Run stores the file paths and copies tables and an invoker
 * out of whichever of three parameter types it receives. It then runs the subclass's
 * BgwImportDoWork in a new BackGroundWorkerForm or, when the parameters supply a worker, calls
 * DoWork directly. Subclasses resolve ids with GetTableIdValue, add stock rows with
 * AddNestDorrevikRow and record problems with AddImpError. Run always ends with ShowErrorDialog,
 * which lists those problems when showErrorLog is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Link;
using NormeLin.Plm.Neststk;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Processes.Plm.Link;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using System.Collections.Generic;
using ElnoRa.Data;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Forms.Plm.Import.Objects
{
    public abstract class NestDorrevikImport: ILinkImport, ILinkDataImport, ILinkObject
    {
        protected Nesting_Row nestingRow;
        protected Profile_Table profileTable;
        protected Material_Table materialTable;
        protected Treatment_Table treatmentTable;
        protected Neststk_Table nestDorrevikTable;
        protected Nestdet_Table nestDetTable;
        protected NestBar_Table nestBarTable;
        protected NestItem_Table nestItemTable;
        protected Fabjob_Table fabjobTable;
        protected ILinkImportParameters parameters;
        protected BackGroundWorkerForm bgwImport;
        protected string[] filePath;
        /// <summary>
        /// Neither impErrors nor impErrorsColumnInfos is created here. AddImpError does nothing
        /// while either is null, and ShowErrorDialog reads impErrors.Count whenever showErrorLog is
        /// true, so a subclass that sets that flag must also create the list.
        /// </summary>
        protected SortableBindingList<ImportStockError> impErrors;
        protected List<ErrorDetailsColumnInfo> impErrorsColumnInfos;
        /// <summary>
        /// Only the NestDorrevikImpImportParameters branch of Run assigns it, and it decides
        /// whether Run builds its own worker form.
        /// </summary>
        private IBackGroundWorkerForm _currentBackGroundWorker;
        protected bool showErrorLog;
        private MultiThreading _invoker;
        private ILinkData _linkData;
        private Exception _lastException;
        protected delegate void AddNestDorrevikRowHandler(Neststk_Row nestDorrevikRow);

        #region ILinkImport Members

        public abstract bool HasOptions { get; }
        public abstract string Name { get; }
        public abstract string GetFileFilter();
        public abstract bool SingleFile { get; }

        public abstract bool LookInSubFolders
        {
            get;
        }

        public abstract void SetOptions(LinkOptions options);
        public abstract LinkOptions GetOptions();
        public abstract DialogResult ShowDialogOptions();
        public abstract string SerializeOptions();
        public abstract void DeserializeOptions(string xml);
        public abstract bool CheckLicense();
        #endregion

        public MultiThreading MainWindowsInvoker
        {
            get { return _invoker; }
        }

        public ILinkData LinkData
        {
            get { return _linkData; }
            set { _linkData = value; }
        }

        /// <summary>
        /// Throws ArgumentNullException in two cases: when LinkData is null, and when it is some
        /// other ILinkData type.
        /// </summary>
        protected Link_Row LinkRow
        {
            get
            {
                if (LinkData != null && LinkData is Link_Row)
                {
                    return (Link_Row)LinkData;
                }
                throw new ArgumentNullException(nameof(LinkData));
            }
        }

        public Exception LastException
        {
            get { return _lastException; }
            private set { _lastException = value; }
        }

        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // Stored before the parameters are checked, so it is kept even when Run throws just
            // below.
            this.filePath = filePath;
            if (parameters == null) throw new ArgumentNullException();
            // The as-casts are tried in order: NestDorrevikImportParameters, then
            // NestDorrevikImpImportParameters, then NestDorrevikExportImportParameters. The first
            // type that matches decides which fields are filled.
            this.parameters = parameters as NestDorrevikImportParameters;
            if (this.parameters != null)
            {
                // This branch fills the fab job table but not nestBarTable, and it leaves
                // _currentBackGroundWorker untouched.
                nestingRow = ((NestDorrevikImportParameters)parameters).NestingRow;
                nestDorrevikTable = ((NestDorrevikImportParameters)parameters).NestDorrevikTable;
                nestDetTable = ((NestDorrevikImportParameters)parameters).NestDetTable;
                profileTable = ((NestDorrevikImportParameters)parameters).ProfileTable;
                materialTable = ((NestDorrevikImportParameters)parameters).MaterialTable;
                nestItemTable = ((NestDorrevikImportParameters)parameters).NestItemTable;
                treatmentTable = ((NestDorrevikImportParameters)parameters).TreatmentTable;
                fabjobTable = ((NestDorrevikImportParameters)parameters).FabJobTable;
                _invoker = ((NestDorrevikImportParameters)parameters).Invoker;
            }
            else
            {
                this.parameters = parameters as NestDorrevikImpImportParameters;
                if (this.parameters != null)
                {
                    // This branch adds nestBarTable and a caller's worker, but no fab job table.
                    nestingRow = ((NestDorrevikImpImportParameters)parameters).NestingRow;
                    nestDorrevikTable = ((NestDorrevikImpImportParameters)parameters).NestDorrevikTable;
                    nestBarTable = ((NestDorrevikImpImportParameters)parameters).NestBarTable;
                    nestItemTable = ((NestDorrevikImpImportParameters)parameters).NestItemTable;
                    nestDetTable = ((NestDorrevikImpImportParameters)parameters).NestDetTable;
                    profileTable = ((NestDorrevikImpImportParameters)parameters).ProfileTable;
                    materialTable = ((NestDorrevikImpImportParameters)parameters).MaterialTable;
                    treatmentTable = ((NestDorrevikImpImportParameters)parameters).TreatmentTable;
                    _currentBackGroundWorker = ((NestDorrevikImpImportParameters)parameters).CurrentBackGroundWorker;
                    _invoker = ((NestDorrevikImpImportParameters)parameters).Invoker;
                }
                else
                {
                    this.parameters = parameters as NestDorrevikExportImportParameters;
                    if (this.parameters != null)
                    {
                        // Export parameters carry only the material, profile and treatment tables
                        // and the invoker. The nesting row, stock and detail tables keep whatever
                        // values they held before.
                        materialTable = ((NestDorrevikExportImportParameters)parameters).MaterialTable;
                        profileTable = ((NestDorrevikExportImportParameters)parameters).ProfileTable;
                        treatmentTable = ((NestDorrevikExportImportParameters)parameters).TreatmentTable;
                        _invoker = ((NestDorrevikExportImportParameters)parameters).Invoker;
                    }
                }
            }

            // Any other parameter type stops Run here, before any worker starts.
            if (this.parameters == null) throw new ArgumentOutOfRangeException();

            // A subclass can cancel the conversion by returning false. Disposal and the error
            // dialog below still run.
            if (OnBeforeStartConversion())
            {
                try
                {
                    // Without a supplied worker, a new BackGroundWorkerForm runs BgwImportDoWork
                    // with nestDorrevikTable as its argument.
                    if (_currentBackGroundWorker == null)
                    {
                        bgwImport = new BackGroundWorkerForm(false, false, false);
                        bgwImport.Text = "Post processing";
                        bgwImport.DoWork += BgwImportDoWork;
                        bgwImport.WorkerSupportsCancellation = true;
                        bgwImport.WorkerReportsProgress = true;
                        bgwImport.TradStatusText = false;
                        bgwImport.LogEnabled = true;
                        bgwImport.RunWorkerAsync(nestDorrevikTable);
                    }
                    else
                    {
                        // The base DoWork is empty, so this path imports nothing unless a subclass
                        // overrides DoWork.
                        DoWork(_currentBackGroundWorker);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while starting or running is shown and not rethrown, so the
                    // cleanup and the error dialog still follow.
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }

            // Only a worker form created by Run is disposed; a worker passed in through the
            // parameters is left to whoever supplied it. bgwImport can be null here when the
            // conversion was cancelled or creating it threw.
            if (_currentBackGroundWorker == null)
            {
                if (bgwImport != null) bgwImport.Dispose();
                bgwImport = null;
            }

            ShowErrorDialog();
        }

        protected abstract void BgwImportDoWork(object sender, DoWorkEventArgs e);
        protected virtual bool OnBeforeStartConversion()
        {
            return true;
        }
        public void Dispose()
        {
        }

        protected virtual void DoWork(object sender)
        {
        }

        /// <summary>
        /// Writes to the nestDorrevikTable taken from the parameters; Run does not assign that
        /// table for export parameters.
        /// </summary>
        protected void AddNestDorrevikRow(Neststk_Row nestDorrevikRow)
        {
            nestDorrevikTable.NewRow(nestDorrevikRow);
        }

        /// <summary>
        /// Returns true with DBNull for a null or blank name, and true with the id when the first
        /// matching row has a positive id. It returns false with DBNull when no row matches, when
        /// that id is zero or below, or when the lookup throws. Example: name "A" on a row whose id
        /// column holds 12 gives true and 12, but a value of 0 in that column gives false.
        /// </summary>
        protected bool GetTableIdValue(SOLVEVAN_Table table, string rowNameField, string rowIdField,
                                     string importedNameValue, out object importedIdValue)
        {
            bool ret;
            // Set first so the out value is assigned on every return path.
            importedIdValue = DBNull.Value;
            if (importedNameValue == null || importedNameValue.Trim() == string.Empty)
            {
                importedIdValue = DBNull.Value;
                return true;
            }
            try
            {
                // SelectDataRows reads the current rows only, so deleted rows are left out (as in 119's Table.GetTableIdValue).
                var dr = table.SelectDataRows(rowNameField.StringToRowFilter() + "='" + importedNameValue.StringToRowFilter() + "'");
                // When several rows share the name, only the first is used.
                if (dr.Length > 0)
                {
                    // Convert.ToInt32 throws on a DBNull or non-numeric cell, and the catch below
                    // turns that into false with DBNull.
                    var id = Convert.ToInt32(dr[0][rowIdField]);
                    if (id > 0)
                    {
                        importedIdValue = id;
                        ret = true;
                    }
                    else
                    {
                        importedIdValue = DBNull.Value;
                        ret = false;
                    }
                }
                else
                {
                    importedIdValue = DBNull.Value;
                    ret = false;
                }
            }
            catch
            {
                importedIdValue = DBNull.Value;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Adds a column entry only the first time a name is seen, with its text translated. It
        /// translates the error's message in place and adds the error unless the list already
        /// contains it.
        /// </summary>
        protected void AddImpError(string columnName, string columnText, ImportStockError impError)
        {
            if (impErrorsColumnInfos == null || impErrors == null || impError == null) return;
            if (!impErrorsColumnInfos.Exists(match => match.Name == columnName))
            {
                impErrorsColumnInfos.Add(new ErrorDetailsColumnInfo() { Name = columnName, Text = columnText.TradWord() });
            }
            impError.ErrorMessage = impError.ErrorMessage.TradWord();
            if (!impErrors.Contains(impError)) impErrors.Add(impError);
        }

        /// <summary>
        /// Opens the error details dialog modally with the collected errors and their column
        /// definitions, only when logging is on and at least one error exists.
        /// </summary>
        protected void ShowErrorDialog()
        {
            if (showErrorLog && impErrors.Count > 0)
            {
                using (var fed = new FormErrorDetailsManager())
                {
                    fed.SetDetails(impErrors, impErrorsColumnInfos);
                    fed.Load();
                    fed.ShowDialog();
                }
            }
        }
    }
}
