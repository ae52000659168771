/*
 * Imports employee records from one or more Excel workbooks into the employee table and saves them
 * through SP_Database on a background worker. Each file is opened with LoadWorkbook and read row
 * by row: the trimmed, uppercased id column finds an existing employee by EMP_REG_NUM or creates a
 * new row, and the name and the optional columns chosen in ImportOptions are then copied in. Once
 * every file is read, the changes are either shown in a comparison dialog on the UI thread or cut
 * down to additions only, and then saved under the user id taken from LinkRow. The finally block
 * restores the user, ends log mode and pumps messages until ValidatedEvent sets _validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Employee;
using NormeLin.Base.Link;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Data.Employee.Excel.Import
{

    #region Class Import

    [LinkObjectInfoAttribute(3)]
    public partial class Import : BackgroundImport, IDataImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {

        #region Private Field

        /// <summary>
        /// Read-only flag set by SetReadOnly; it is only passed on to the options form.
        /// </summary>
        private bool _returnAll;

        /// <summary>
        /// Current import settings (start row, column mapping, workstation separator, compare
        /// mode); never null, since the constructor, SetOptions and DeserializeOptions all keep an
        /// instance.
        /// </summary>
        private ImportOptions _importOptions;

        /// <summary>
        /// Set by ValidatedEvent; the finally block of BgwImportDoWork waits on it.
        /// </summary>
        private bool _validated;

        #endregion

        #region Public Property

        /// <summary>
        /// Tells the base import that ShowDialogOptions has an options form to show.
        /// </summary>
        public override bool HasOptions { get { return true; } }

        public override string Name { get { return "Employés depuis fichier Excel"; } }

        /// <summary>
        /// False here; BgwImportDoWork walks filePath as an array of files.
        /// </summary>
        public override bool SingleFile { get { return false; } }

        public override bool LookInSubFolders { get { return false; } }

        #endregion

        #region Ctors

        /// <summary>
        /// Default options are created here, so an import works before any options are set or
        /// deserialized; log mode is started here and ended in the finally block of
        /// BgwImportDoWork.
        /// </summary>
        public Import()
        {
            _importOptions = new ImportOptions();

            bgwImport.StartLogMode(true);
        }

        #endregion

        #region Override方法

        /// <summary>
        /// Runs on the background worker. Every exception from reading or saving ends in the outer
        /// catch and is logged, so none leaves this method, and the finally block runs even on the
        /// early returns for cancellation.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Captured once; it forms the single company list of every row and filters the
            // workstation lookup.
            var currentCompanyId = CurrentCompany.ID;

            bgwImport.LogEnabled = true;
            // Subscribed before the license check so the finally block can always detach it and
            // the wait loop there can end.
            bgwImport.ValidatedAction += ValidatedEvent;

            #region LICENSE VERIFICATION

            if (!CheckLicense())
                throw new ProtectException((string)null);

            #endregion

            // Saved so the finally block can restore it after the temporary switch made before
            // db.Save.
            var oldCurrentUserId = CurrentUser.ID;
            try
            {
                var db = new SP_Database();
                // SaveError rethrows the save exception, so a failed save jumps to the outer catch
                // and skips the completion messages after db.Save.
                db.OnSaveError += SaveError;

                var wsTable = Ws_Factory.GetAll();

                var companyTable = Company_Factory.GetAll();

                var employeeTable = Employee_Factory.GetAllWithCompanyAndWorkstationDetails(companyTable.GetTable(), wsTable.GetTable());
                // The key on EMP_REG_NUM lets FindPrimaryKey match a spreadsheet id to an existing
                // employee.
                employeeTable.SetPrimaryKey(nameof(Employee_Row.EMP_REG_NUM));
                // Registering the table lets db.Save write every row it added or changed.
                db.Add(employeeTable);

                int iIndex = 0;
                // Cancellation is checked before each file and again before each row.
                while (iIndex < filePath.Length)
                {
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    var spFileName = Path.GetFileName(filePath[iIndex]);

                    // The file is opened only for this pass and disposed in the finally block
                    // below, also when a row loop returns early on cancellation.
                    var workBook = LoadWorkbook(filePath[iIndex]);
                    try
                    {
                        if (workBook.NumSheets > 0)
                        {
                            #region 读取数据

                            // StartRowIndex and LastRow are both inclusive; for example start 1
                            // and last row 5 read rows 1 to 5.
                            for (var irow = _importOptions.StartRowIndex; irow <= workBook.LastRow; irow++)
                            {
                                if (bgwImport.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                // One try per spreadsheet row: an empty id or name throws a
                                // FormatException that is logged here, and the row is skipped
                                // without stopping the file.
                                try
                                {
                                    var isAddRow = false;

                                    Employee_Row row = null;
                                    // Trim and ToUpper let " ab12 " match the stored key "AB12".
                                    var id = workBook.readText(irow, _importOptions.ColumnSettings.IdColumnInfo.ColumnIndex).Trim().ToUpper();
                                    if (string.IsNullOrWhiteSpace(id))
                                        throw new FormatException(Globals.ErrorColumnsWithEmptyValuesInTheId);
                                    // The id and name checks come before any field is written, so
                                    // a rejected existing row keeps its old values.
                                    row = employeeTable.FindPrimaryKey(id);
                                    if (row == null)
                                    {
                                        isAddRow = true;
                                        // The new row stays detached until employeeTable.NewRow
                                        // below, so a row that fails later is never added.
                                        row = new Employee_Row(employeeTable.GetTable());
                                        //工号是从文件中读取的
                                        row.EMP_REG_NUM = id;
                                    }
                                    //用户名称
                                    var name = workBook.readText(irow, _importOptions.ColumnSettings.NameColumnInfo.ColumnIndex).Trim();
                                    if (string.IsNullOrWhiteSpace(name))
                                        throw new FormatException(Globals.ErrorColumnsWithEmptyValuesInTheName);
                                    row.EMP_NAME = name;
                                    // Each optional column has its own try, so a bad cell only
                                    // logs and leaves that field as it was.
                                    if (_importOptions.ColumnSettings.FirstNameColumnInfo.ImportColumn)
                                    {
                                        try
                                        {
                                            //名
                                            var firstName = workBook.readText(irow, _importOptions.ColumnSettings.FirstNameColumnInfo.ColumnIndex).Trim();
                                            // A value is written when the cell is non-empty or the
                                            // stored value is non-empty. An empty cell therefore
                                            // clears a filled first name, but leaves a null or
                                            // empty one untouched, so the row is not marked as
                                            // changed.
                                            if (!string.IsNullOrEmpty(firstName) || (!row.EMP_1ST_NAME.IsNullOrDbNull() && row.EMP_1ST_NAME.ToStringValue() != string.Empty))
                                            {
                                                row.EMP_1ST_NAME = firstName;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                        }
                                    }
                                    if (_importOptions.ColumnSettings.IdNumberColumnInfo.ImportColumn)
                                    {
                                        try
                                        {
                                            var idNumber = workBook.readText(irow, _importOptions.ColumnSettings.IdNumberColumnInfo.ColumnIndex).Trim();
                                            // Same rule as for the first name, applied to
                                            // EMP_BADGE_NUM.
                                            if (!string.IsNullOrEmpty(idNumber) || (!row.EMP_BADGE_NUM.IsNullOrDbNull() && row.EMP_BADGE_NUM.ToStringValue() != string.Empty))
                                            {
                                                row.EMP_BADGE_NUM = idNumber;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                        }
                                    }
                                    //dateIn
                                    if (_importOptions.ColumnSettings.DateInColumnInfo.ImportColumn)
                                    {
                                        try
                                        {
                                            // A date read from the cell overwrites EMP_DAT_IN.
                                            // When the cell is empty or unreadable, only a new row
                                            // gets DateTime.Now and an existing row keeps its
                                            // date.
                                            var dateIn = workBook.readDateTime(irow, _importOptions.ColumnSettings.DateInColumnInfo.ColumnIndex);
                                            if (dateIn != null)
                                            {
                                                row.EMP_DAT_IN = dateIn.Value;
                                            }
                                            else if (isAddRow)
                                            {
                                                row.EMP_DAT_IN = DateTime.Now;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                            if (isAddRow)
                                            {
                                                row.EMP_DAT_IN = DateTime.Now;
                                            }
                                        }


                                    }
                                    else if (isAddRow)
                                    {
                                        // New rows always get an entry date, even when the column
                                        // is not imported.
                                        row.EMP_DAT_IN = DateTime.Now;
                                    }
                                    if (_importOptions.ColumnSettings.DateOutColumnInfo.ImportColumn)
                                    {
                                        try
                                        {
                                            // When the column is imported, the value read replaces
                                            // EMP_DAT_OUT directly, with no empty-cell check; a
                                            // read error logs and leaves the old value.
                                            row.EMP_DAT_OUT= workBook.readDateTime(irow, _importOptions.ColumnSettings.DateOutColumnInfo.ColumnIndex, InterfaceFileFormat.Excel, "", DateTime.Now);
                                        }
                                        catch(Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                        }

                                    }

                                    try
                                    {
                                        //单个公司
                                        var companyIdList = new List<int>();
                                        // The company list of every imported row is replaced by
                                        // just the current company.
                                        companyIdList.Add(currentCompanyId);
                                        Employee_Factory.SetNamListForIdList(row, companyTable.GetTable(), EmployeeColumns.COMPANY_ID_LIST, EmployeeColumns.COMPANY_NAME_LIST, EmployeeColumns.COMPANY_NAME, companyIdList.ToArray(), false);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(ex);
                                    }
                                    if (_importOptions.ColumnSettings.WorkstationListColumnInfo.ImportColumn)
                                    {
                                        try
                                        {
                                            List<int> listIdWs = null;
                                            string workstationList = null;
                                            workstationList = workBook.readText(irow, _importOptions.ColumnSettings.WorkstationListColumnInfo.ColumnIndex).Trim();
                                            string[] wsArray = null;
                                            if (!string.IsNullOrWhiteSpace(workstationList))
                                            {
                                                // Split with RemoveEmptyEntries; with separator ";",
                                                // "A;B;;C" gives A, B and C. With no separator the
                                                // whole cell is one name.
                                                if (_importOptions.WorkstationSeparator != null && _importOptions.WorkstationSeparator.Length > 0)
                                                {
                                                    wsArray = workstationList.Split(new string[] { _importOptions.WorkstationSeparator }, StringSplitOptions.RemoveEmptyEntries);
                                                }
                                                else
                                                {
                                                    wsArray = new string[] { workstationList };
                                                }
                                            }
                                            if (wsArray != null)
                                            {
                                                if (wsArray.Length > 0)
                                                {
                                                    listIdWs = new List<int>();
                                                    foreach (var ws in wsArray)
                                                    {

                                                        // Looks up the name within the current company;
                                                        // single quotes are doubled for the filter syntax,
                                                        // so O'Brien becomes O''Brien.
                                                        var wsRow = wsTable.SelectDataRows(string.Format(Ws_Table.Description.Fields.CPY_ID + " = {0} AND " + Ws_Table.Description.Fields.WS_NAM + "='{1}'", currentCompanyId, ws.Replace("'", "''")));
                                                        // Names that match no row, or a row whose id is not
                                                        // positive, are skipped without logging.
                                                        if (wsRow.Length > 0)
                                                        {
                                                            var wsId = wsRow[0][Ws_Table.Description.Fields.WS_ID].ToInt32();
                                                            if (wsId > 0)
                                                                listIdWs.Add(wsId);
                                                        }

                                                    }
                                                }
                                            }
                                            if (listIdWs != null)
                                            {
                                                // When no name matched, the row's existing
                                                // workstation list stays unchanged.
                                                if (listIdWs.Count > 0)
                                                {
                                                    Employee_Factory.SetNamListForIdList(row, wsTable.GetTable(), EmployeeColumns.WS_ID_LIST, EmployeeColumns.WS_NAME_LIST, EmployeeColumns.WS_NAME, listIdWs.ToArray(), true);
                                                }
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                        }

                                    }

                                    if (isAddRow)
                                    {
                                        row.EMP_SUPER = 0;
                                        // Only new rows are added here; existing rows were edited
                                        // in place and are already tracked as modified.
                                        employeeTable.NewRow(row);

                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }

                            }

                            #endregion

                        }
                    }
                    finally
                    {
                        //关闭打开的workbook
                        if (workBook != null)
                        {
                            // Runs even when the loop returns on cancellation, so the file is
                            // released.
                            workBook.Dispose();
                        }
                    }

                    // Progress is reported after each file, before the index moves on; with 3
                    // files it reports 0, 33 and 66, and 100 comes after saving.
                    bgwImport.ReportProgress((iIndex * 100) / filePath.Length, spFileName);
                    iIndex++;
                }

                if (!bgwImport.CancellationPending)
                {
                    if (_importOptions.CompareData)
                    {
                        // The dialog has to run on the UI thread, so it is marshalled through the
                        // BackGroundWorkerForm that raised DoWork; when nothing was added or
                        // changed, only zero counts are logged.
                        if (employeeTable.iNbRowModified() > 0) (sender as BackGroundWorkerForm).InvokMethod(new MethodInvoker(
                            delegate
                            {
                                var compareImport = new FormCompareImportManager();
                                var param = new SpFormManager<SpForm>();

                                compareImport.Table = employeeTable.GetTable();
                                compareImport.TableName = EmployeeColumns.TABLE_NAME;
                                compareImport.PropertyId = nameof(Employee_Row.EMP_ID);
                                compareImport.PropertySort = nameof(Employee_Row.EMP_NAME);
                                // Columns shown side by side in the comparison.
                                compareImport.AffColumn = new string[] {
                                            nameof(Employee_Row.EMP_NAME),
                                            nameof(Employee_Row.EMP_REG_NUM),
                                            EmployeeColumns.COMPANY_NAME_LIST,
                                            EmployeeColumns.WS_NAME_LIST,
                                            nameof(Employee_Row.EMP_BADGE_NUM),
                                            nameof(Employee_Row.EMP_1ST_NAME),
                                            EmployeeColumns.LOGIN
                                    };
                                compareImport.SetUseToolsMenu(false);

                                //加入TreeViewCompareColumnHeaderEventHandler委托
                                compareImport.ColumnHeaderRequired += (sender1, eventArgs) =>
                                {
                                    string translation = null;
                                    // Only the LOGIN and WS_NAME_LIST headers get translated text;
                                    // other columns keep their default header.
                                    switch (eventArgs.ColumnName)
                                    {
                                        case EmployeeColumns.LOGIN:
                                            translation = "Jalvavel.Client.Repair";
                                            break;

                                        case EmployeeColumns.WS_NAME_LIST:
                                            translation = "Jalvavel.Client.Editer";
                                            break;
                                    }
                                    if (translation != null)
                                    {
                                        eventArgs.HeaderText = translation.TradWord();
                                    }
                                };

                                compareImport.Load();
                                param.Load();
                                // 居中
                                param.PositionneEtAfficheFormCenterScreen(compareImport, true);
                                // 显示比较窗口
                                param.ShowDialog();
                                // Any result other than OK rejects every pending change in the
                                // table, so the later db.Save has nothing to write.
                                if (compareImport.DialogResult != DialogResult.OK)
                                {
                                    employeeTable.RejectChanges();
                                    bgwImport.AddLogMessage(Globals.ProcedureTraitee.TradWord());
                                }
                                else
                                {
                                    // Added and modified counts are logged only when they are
                                    // greater than zero.
                                    var addData = employeeTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);
                                    if (addData.Length > 0)
                                    {
                                        bgwImport.AddLogMessage(Globals.Ajouter.TradWord() + Delim + addData.Length);
                                    }
                                    var modifyData = employeeTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                                    if (modifyData.Length > 0)
                                    {
                                        bgwImport.AddLogMessage(Globals.Update.TradWord() + Delim + modifyData.Length);
                                    }
                                }

                                compareImport.Dispose();
                            }
                        ));
                        else
                        {
                            bgwImport.AddLogMessage(Globals.Ajouter.TradWord() + Delim + 0);
                            bgwImport.AddLogMessage(Globals.Update.TradWord() + Delim + 0);
                        }
                    }
                    else
                    {
                        // Without the comparison, edits to existing employees are rolled back and
                        // only new employees are kept, so updates are always logged as 0.
                        foreach (var row in employeeTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent))
                        {
                            row.RejectChanges();
                        }
                        var addData = employeeTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);
                        if (addData.Length > 0)
                        {
                            bgwImport.AddLogMessage(Globals.Ajouter.TradWord() + Delim + addData.Length);
                        }
                        else
                        {
                            bgwImport.AddLogMessage(Globals.Ajouter.TradWord() + Delim + 0);
                        }

                        bgwImport.AddLogMessage(Globals.Update.TradWord() + Delim + 0);

                    }
                }

                // The save runs under the user id from LinkRow, which is restored in the finally
                // block.
                if (!bgwImport.CancellationPending)
                {
                    //更换当前用户信息
                    CurrentUser.ID = base.LinkRow.GetUserId().ToInt32(CurrentUser.ID);

                    // -1 is passed so the save message is shown without a new percentage.
                    bgwImport.ReportProgress(-1, Globals.Sauvegarde.TradWord());

                    // Writes the pending additions and changes of every table added to db; errors
                    // come back through SaveError.
                    db.Save();

                    //结束
                    bgwImport.ReportProgress(100, Globals.Sauvegarde.TradWord());
                }

                // Logged after a normal end and after cancellation alike, but not when an
                // exception jumps to the catch.
                bgwImport.AddLogMessage(Globals.ImportFichierTermine.TradWord());
                bgwImport.ReportProgress(100);
            }
            catch (Exception ex)
            {
                bgwImport.AddLogMessage(ex);
            }
            finally
            {
                // Restored on every path, including cancellation and exceptions.
                CurrentUser.ID = oldCurrentUserId;

                bgwImport.EndLogMode();

                #region 验证模式处理

                // Blocks the worker thread and pumps messages until the ValidatedAction event of
                // bgwImport calls ValidatedEvent; without that event the loop never ends.
                while (!_validated)
                    Application.DoEvents();
                bgwImport.ValidatedAction -= ValidatedEvent;

                #endregion
            }
        }

        /// <summary>
        /// The open dialog only offers .xlsx, although LoadWorkbook also reads .xls.
        /// </summary>
        public override string GetFileFilter() { return "fichier excel(*.xlsx)|*.xlsx||"; }

        public override DialogResult ShowDialogOptions()
        {
            #region LICENSE VERIFICATION

            if (!CheckLicense())
                throw new ProtectException((string)null);

            #endregion

            var result = DialogResult.None;

            // The form gets the same options instance and the read-only flag; it is disposed after
            // the dialog closes.
            using (var formImportOptions = new FormImportOptionsManager(_importOptions, _returnAll))
            {
                formImportOptions.Load();
                result = formImportOptions.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options; any type other than ImportOptions throws.
            if (options != null)
            {
                var importOptions = options as ImportOptions;
                if (importOptions == null)
                    throw new ArgumentOutOfRangeException();
                _importOptions = importOptions;
            }
        }

        public override LinkOptions GetOptions() { return _importOptions; }

        public override string SerializeOptions() { return LinkDllLoader.Serialize(_importOptions); }

        public override void DeserializeOptions(string xml)
        {
            // The "as" cast gives null for wrong content, and the fallback keeps _importOptions
            // non-null.
            _importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_importOptions == null)
                _importOptions = new ImportOptions();
        }

        /// <summary>
        /// Always passes, so the license checks in BgwImportDoWork and ShowDialogOptions never
        /// throw.
        /// </summary>
        public override bool CheckLicense() { return true; }

        public void SetReadOnly(bool value) { _returnAll = value; }

        #endregion

        /// <summary>
        /// No result object is built; callers get null.
        /// </summary>
        public ILinkImportResult GetResult() { return null; }

        #region Static方法

        /// <summary>
        /// Picks the reader by extension and returns the opened workbook, or null when reading
        /// fails. Only an empty file name throws, since that check sits outside the try.
        /// </summary>
        private static SpWorkBook LoadWorkbook(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) throw new ArgumentNullException("fileName");
            var workBook = new SpWorkBook();
            try
            {
                // Uppercasing makes ".xlsx" and ".XLSX" the same.
                var ext = Path.GetExtension(Path.GetFileName(fileName)).ToUpper();
                if (ext == @".XLS")
                {
                    workBook.read(fileName);
                    return workBook;
                }
                if (ext == @".XLSX")
                {
                    workBook.readXLSX(fileName);
                    return workBook;
                }
                // Other extensions throw here but are caught below, so the caller gets null rather
                // than the exception.
                throw new FileLoadException(Globals.UnknownFileFormat);
            }
            catch
            {
                // The partly read workbook is disposed before null is returned, for any failure.
                if (workBook != null) workBook.Dispose();
                return null;
            }
        }

        #endregion

        #region 验证方法

        private void ValidatedEvent(object sender, EventArgs e)
        {
            // Lets the wait loop at the end of BgwImportDoWork end.
            _validated = true;
        }

        private void SaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            // Rethrown so the save error reaches the outer catch of BgwImportDoWork, where it is
            // logged.
            throw e.Exception;
        }

        #endregion
    }

    #endregion

}
