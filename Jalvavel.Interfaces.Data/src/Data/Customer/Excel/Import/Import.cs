/*
 * Imports customer records from one or more Excel workbooks into the customer table and saves them
 * as a single batch. BgwImportDoWork runs on the background worker. It loads every existing
 * customer keyed on CLI_NAM and opens each file through _Read. For each sheet row it either
 * matches an existing customer by the upper-cased name cell or creates a new one, then copies in
 * the columns the options enable. After all files are read, the CompareData option decides the
 * next step: either the user reviews the changes in a comparison dialog, or changes to existing
 * customers are rolled back and only new ones are kept. The result is then saved under the link's
 * user id. The options object in _Options drives the whole run, so it must be set through
 * SetOptions, DeserializeOptions or the options dialog before the import starts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;
using SmartXLS;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using NormeLin.Plm;
using NormeLin.Base.Link;

using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

using NormeLin.Base.Customer;
using ValvoNia.Base.Xls;
using NormeLin.Base.Lock;

namespace Jalvavel.Interfaces.Data.Customer.Excel.Import
{
    /// <summary>
    /// Background Excel import registered for the customer link type; the base BackgroundImport
    /// supplies bgwImport, filePath and LinkRow, which this class reads but does not declare.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo(DataLinkType.Customer)]
    public class Import : BackgroundImport, IDataImport, ILinkImport
    {
        /// <summary>
        /// Set to true only by bgwAction_ValidatedAction; the final cleanup of BgwImportDoWork
        /// waits until it becomes true before detaching that handler.
        /// </summary>
        bool _modifierReference = false;
        /// <summary>
        /// Holds the start row, the per-column settings and the CompareData flag read during the
        /// import; it is replaced as a whole by SetOptions or DeserializeOptions.
        /// </summary>
        ImportOptions _Options = null;
        /// <summary>
        /// Passed to the options form by ShowDialogOptions; changed only through SetReadOnly.
        /// </summary>
        bool _readOnly;

        #region Affichage Des Onglets de Configurations
        /// <summary>
        /// Returning true tells the caller that options exist; ShowDialogOptions provides the form
        /// that edits them.
        /// </summary>
        public override bool HasOptions
        {
            get { return true; }
        }
        #endregion
        #region Affrichag eName
        /// <summary>
        /// Display name of this import.
        /// </summary>
        public override string Name
        {
            get { return "Fichier Excel - CLIENT"; }
        }
        #endregion
        #region Gestion des fichiers en entrée (dépend de la methode d'entrée)
        /// <summary>
        /// Returning false means filePath can hold several files, and the import loop processes all
        /// of them in array order.
        /// </summary>
        public override bool SingleFile /* true : singleFile | fase : Repertory*/
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// onglet connexion ou les options de recherche de fichier sont configurés
        /// </summary>
        public override bool LookInSubFolders
        {
            // Returns false, so no search in subfolders is requested.
            get { return false; }
        }

        #endregion
        /// <summary>
        /// Default options are created here, so GetOptions and the import never work on a null
        /// options object even if SetOptions is never called.
        /// </summary>
        public Import()
            : base()
        {
            _Options = new ImportOptions();
            // Log mode started here is ended in the outer finally of BgwImportDoWork, so each
            // instance expects one import run after construction.
            bgwImport.StartLogMode();

        }


        /// <summary>
        /// Runs the whole import. It reads every file row by row into _customerTable, then reviews
        /// or filters the changes, and finally saves through db. A cancellation request stops the
        /// run at the next file or row check and returns without saving, but the finally blocks
        /// still dispose the workbook and the database and restore the user id.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            Lock verrou = null;
            bgwImport.LogEnabled = true;
            // The handler sets _modifierReference, which the outer finally waits on; the
            // subscription is removed again at the end, so repeated runs do not stack handlers.
            bgwImport.ValidatedAction += new EventHandler(bgwAction_ValidatedAction);

            // This check sits before the try, so a ProtectException leaves the worker directly
            // instead of being turned into a log message by the outer catch.
            if (!CheckLicense())
                throw new ProtectException();

            // CurrentUser.ID is switched to the link's user just before saving; this saved value
            // is restored in the outer finally, whether the run succeeds, fails or is cancelled.
            int backUpUserId = CurrentUser.ID;

            try
            {
                // db collects the tables registered with Add and writes them in one Save call; it
                // is disposed in the inner finally on every exit path.
                SP_Database db = new SP_Database();
                try
                {
                    // The handler rethrows the reported exception, so a save error becomes an
                    // exception that the outer catch writes to the worker log.
                    db.OnSaveError += new SP_Database.SaveError(bSave_OnSaveError);

                    // Loads all existing customers so that rows in the file update them instead of
                    // creating duplicates; the address columns written below (CLI_AD1, CLI_CITY
                    // and so on) must exist in this table, or each write throws and is only
                    // logged.
                    var _customerTable = NormeLin.Base.Customer.Customer_Factory.GetAllWithFirstAddress();
                    #region Ajout de la table des clients à la base

                    // The table is registered before any row is changed, so everything added or
                    // modified later is included in db.Save.
                    db.Add(_customerTable);
                    // Keying on CLI_NAM lets FindPrimaryKey match a file row by name; a cell "
                    // acme " is trimmed and upper-cased to "ACME" and then matches a stored
                    // CLI_NAM of ACME.
                    _customerTable.SetPrimaryKey("CLI_NAM");
                    #endregion
                    // Files are processed one after another into the same table, so a name that
                    // appears in two files updates the same row, and the later file's values win.
                    for (int filepathIndex = 0; filepathIndex < filePath.Length; filepathIndex++)
                    {
                        #region Gestion pour l Arretes en arriere plan

                        // Returning here skips the save, so rows already read from earlier files
                        // are not written.
                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        #endregion

                        // A file that cannot be opened or read is logged to both Log and the
                        // worker log, and the loop moves on to the next file.
                        try
                        {
                            ValvoNia.Base.Xls.SpWorkBook objWorkBook = null;
                            string sFileName = Path.GetFileName(filePath[filepathIndex]);
                            // _Read throws for anything other than .xls or .xlsx; the catch below
                            // logs that case.
                            objWorkBook = _Read(filePath[filepathIndex]);
                            try
                            {
                                #region Recup Toutes les lignes d'un fichier excel
                                // readText takes no sheet argument, so rows are read from the
                                // workbook's current sheet; a workbook with no sheets adds
                                // nothing.
                                if (objWorkBook.NumSheets > 0)
                                {
                                    // The bound is inclusive and StartRowIndex lets header rows be
                                    // skipped; with StartRowIndex 1 and LastRow 10, rows 1 through
                                    // 10 are read, ten in all.
                                    for (int i = _Options.StartRowIndex; i <= objWorkBook.LastRow; i++)
                                    {
                                        #region Gestion pour l arretes en arriere plan
                                        // Checked on every row so that a cancel request during a
                                        // large sheet takes effect without waiting for the file to
                                        // finish.
                                        if (bgwImport.CancellationPending)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }
                                        #endregion

                                        // Any failure in a row, including a missing name, is
                                        // logged and only that row is skipped; the remaining rows
                                        // still import.
                                        try
                                        {
                                            bool bIsNewRow = false;
                                            NormeLin.Base.Customer.Customer_Row _Row = null;
                                            #region Recuperation des données du client dans les colonnes importées
                                            // The name cell is the match key, trimmed and
                                            // upper-cased; its column index is always read,
                                            // because the name has no ImportColumn switch.
                                            var _sISO = objWorkBook.readText(i, _Options.ColumnSettings.NameColumnInfo.ColumnIndex, "").Trim().ToUpper();
                                            // A blank name throws, and the row catch below turns
                                            // that into a log entry and skips the row.
                                            if (string.IsNullOrWhiteSpace(_sISO))
                                                throw new FormatException("Le PlmName ne peut pas être null");
                                            // If no customer has this name, a new row is built
                                            // from the table's schema and added only after its
                                            // fields are filled, so a failure while reading the
                                            // row leaves nothing half-added.
                                            _Row = _customerTable.FindPrimaryKey(_sISO);
                                            if (_Row == null)
                                            {
                                                bIsNewRow = true;
                                                _Row = new NormeLin.Base.Customer.Customer_Row(_customerTable.GetTable());
                                                _Row.CLI_NAM = _sISO;
                                            }
                                            // Each optional column follows the same pattern: it is
                                            // read only when ImportColumn is set, and its own
                                            // try/catch logs a failing cell without abandoning the
                                            // rest of the row.
                                            if (_Options.ColumnSettings.CodeColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.CodeColumnInfo.ColumnIndex, "").Trim();
                                                    // The value is written when the cell has text, or
                                                    // when the stored value is non-empty. A cell "B12"
                                                    // always replaces the code. An empty cell clears an
                                                    // existing "A01" to an empty string. An empty cell
                                                    // over a null or DBNull code leaves it untouched, so
                                                    // no modification is recorded.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row.CLI_COD.IsNullOrDbNull() || _Row.CLI_COD.ToStringValue("") == string.Empty))
                                                        _Row.CLI_COD = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.DescriptionColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.DescriptionColumnInfo.ColumnIndex, "").Trim();
                                                    // Same write rule as the code column, applied to
                                                    // CLI_DES.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row.CLI_DES.IsNullOrDbNull() || _Row.CLI_DES.ToStringValue("") == string.Empty))
                                                        _Row.CLI_DES = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.Comment1ColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.Comment1ColumnInfo.ColumnIndex, "").Trim();
                                                    // Same write rule, applied to CLI_ID1.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row.CLI_ID1.IsNullOrDbNull() || _Row.CLI_ID1.ToStringValue("") == string.Empty))
                                                        _Row.CLI_ID1 = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.Comment2ColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.Comment2ColumnInfo.ColumnIndex, "").Trim();
                                                    // Same write rule, applied to CLI_ID2.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row.CLI_ID2.IsNullOrDbNull() || _Row.CLI_ID2.ToStringValue("") == string.Empty))
                                                        _Row.CLI_ID2 = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.VatColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.VatColumnInfo.ColumnIndex, "").Trim();
                                                    // Same write rule, applied to CLI_VAT.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row.CLI_VAT.IsNullOrDbNull() || _Row.CLI_VAT.ToStringValue("") == string.Empty))
                                                        _Row.CLI_VAT = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.CliAd1ColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.CliAd1ColumnInfo.ColumnIndex, "").Trim();
                                                    // The address and contact fields are accessed
                                                    // through the row's string indexer rather than typed
                                                    // properties, but follow the same write rule as the
                                                    // columns above.
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_AD1"].IsNullOrDbNull() || _Row["CLI_AD1"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_AD1"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.CliAd2ColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.CliAd2ColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_AD2"].IsNullOrDbNull() || _Row["CLI_AD2"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_AD2"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.CityColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.CityColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_CITY"].IsNullOrDbNull() || _Row["CLI_CITY"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_CITY"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.ContactColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.ContactColumnInfo.ColumnIndex, "").Trim() ;
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_COTA1"].IsNullOrDbNull() || _Row["CLI_COTA1"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_COTA1"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.MailColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.MailColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_COMAIL"].IsNullOrDbNull() || _Row["CLI_COMAIL"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_COMAIL"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.FaxColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.FaxColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_FAX"].IsNullOrDbNull() || _Row["CLI_FAX"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_FAX"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.StaColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.StaColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_STATE"].IsNullOrDbNull() || _Row["CLI_STATE"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_STATE"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }


                                            if (_Options.ColumnSettings.TelColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.TelColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_TEL"].IsNullOrDbNull() || _Row["CLI_TEL"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_TEL"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.ZipColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.ZipColumnInfo.ColumnIndex, "").Trim();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_ZIP"].IsNullOrDbNull() || _Row["CLI_ZIP"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_ZIP"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }

                                            if (_Options.ColumnSettings.CountryColumnInfo.ImportColumn)
                                            {
                                                try
                                                {
                                                    // The country is the only field besides the name
                                                    // that is upper-cased, so "fr" in the file is stored
                                                    // as "FR".
                                                    var _sText = objWorkBook.readText(i, _Options.ColumnSettings.CountryColumnInfo.ColumnIndex, "").Trim().ToUpper();
                                                    if (!string.IsNullOrEmpty(_sText) || !(_Row["CLI_COUNTRY"].IsNullOrDbNull() || _Row["CLI_COUNTRY"].ToStringValue("") == string.Empty))
                                                        _Row["CLI_COUNTRY"] = _sText;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.WriteLog(ex);
                                                }
                                            }



                                            // Adding the row here puts it in the Added state,
                                            // which the count and filter steps below rely on to
                                            // tell new customers from modified ones.
                                            if (bIsNewRow)
                                            {
                                                _customerTable.NewRow(_Row);
                                            }
                                            #endregion
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex);
                                        }
                                    }




                                }
                                #endregion
                            }
                            #region Fermeture du fichier
                            finally
                            {
                                // This finally also runs when a cancel check returns from inside
                                // the row loop, so the workbook is released on every path.
                                if (objWorkBook != null) objWorkBook.Dispose();
                            }
                            #endregion
                            // Progress is computed from the index before it is incremented; with 4
                            // files it reports 0, 25, 50 and 75, and reaches 100 only after the
                            // save.
                            bgwImport.ReportProgress((filepathIndex * 100) / filePath.Length, sFileName);

                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                            bgwImport.AddLogMessage(ex);
                        }
                    }
                    #region Verifier Remplie Table Datatable By Dataview
                    // A cancel request raised after the last file still skips both the review and
                    // the save.
                    if (!bgwImport.CancellationPending)
                    {
                        // When CompareData is set, the user reviews every change; otherwise only
                        // new customers are kept, as in the else branch below.
                        if (_Options.CompareData)
                        {
                            // The dialog is shown only when something changed. It runs through
                            // InvokMethod on the sender, so the worker's sender must be a
                            // BackGroundWorkerForm. With no changes, zero counts are logged
                            // directly.
                            if (_customerTable.iNbRowModified() > 0)
                            {
                                (sender as Jalvavel.Forms.BackGroundWorkerForm).InvokMethod((MethodInvoker)(() =>
                                {

                                    SpFormManager<SpForm> fManager;
                                    var fComapre = new FormCompareImportManager();
                                    #region Gestion de tableau
                                    // Columns displayed in the comparison grid; CLI_DES, CLI_AD2,
                                    // CLI_STATE and CLI_COUNTRY are imported but are not among
                                    // them.
                                    fComapre.AffColumn = new string[] {
                                                                            "CLI_NAM"
                                                                            ,"CLI_COD"
                                                                            ,"CLI_VAT"
                                                                            ,"CLI_AD1"
                                                                            ,"CLI_CITY"
                                                                            ,"CLI_COTA1"
                                                                            ,"CLI_COMAIL"
                                                                            ,"CLI_FAX"
                                                                            ,"CLI_ID1"
                                                                            ,"CLI_ID2"
                                                                            ,"CLI_TEL"
                                                                            ,"CLI_ZIP"
                                        };

                                    fComapre.TableName = "Fournisseurs";
                                    // The grid works on the same DataTable that db saves, so the
                                    // row states the user sees are exactly what Save will write.
                                    fComapre.Table = _customerTable.GetTable();
                                    fManager = new SpFormManager<SpForm>();
                                    fComapre.SetUseToolsMenu(false);
                                    fComapre.PropertySort = "CLI_COD";
                                    // The grid is sorted by customer code and identifies rows by
                                    // BASE_ID.
                                    fComapre.PropertyId = "BASE_ID";

                                    // Supplies translated headers: each listed column name is
                                    // mapped to a field key, and only CLI_VAT maps to a different
                                    // key (VAT_NUM). CLI_NAM and CLI_COD have no case here, so
                                    // they keep their default header text.
                                    fComapre.ColumnHeaderRequired += (columnHeaderRequiredSender, columnHeaderRequiredArgs) =>
                                    {
                                        string _sFieldDesc = null;
                                        switch (columnHeaderRequiredArgs.ColumnName)
                                        {
                                            case "CLI_VAT": _sFieldDesc = "VAT_NUM"; break;
                                            case "CLI_AD1": _sFieldDesc = "CLI_AD1"; break;
                                            case "CLI_CITY": _sFieldDesc = "CLI_CITY"; break;
                                            case "CLI_COTA1": _sFieldDesc = "CLI_COTA1"; break;
                                            case "CLI_COMAIL": _sFieldDesc = "CLI_COMAIL"; break;
                                            case "CLI_FAX": _sFieldDesc = "CLI_FAX"; break;
                                            case "CLI_ID1": _sFieldDesc = "CLI_ID1"; break;
                                            case "CLI_ID2": _sFieldDesc = "CLI_ID2"; break;
                                            case "CLI_TEL": _sFieldDesc = "CLI_TEL"; break;
                                            case "CLI_ZIP": _sFieldDesc = "CLI_ZIP"; break;
                                            default: break;
                                        }

                                        if (_sFieldDesc != null)
                                        {
                                            columnHeaderRequiredArgs.HeaderText = Traduction.TradWord(SP_Traduction.
                                                GetDescriptionForTableColonne("Fournisseurs", _sFieldDesc));
                                        }
                                    };
                                    #endregion

                                    // The form and manager are loaded first, then the form is
                                    // centred and shown modally, so the code below runs only after
                                    // the user closes it.
                                    fComapre.Load();
                                    fManager.Load();
                                    fManager.PositionneEtAfficheFormCenterScreen(fComapre);
                                    fManager.ShowDialog();

                                    // Any result other than OK, including closing the window,
                                    // rejects every pending change in the customer table, so the
                                    // save that follows writes nothing from this run.
                                    if (fComapre.DialogResult != System.Windows.Forms.DialogResult.OK)
                                    {
                                        _customerTable.RejectChanges();
                                        bgwImport.AddLogMessage(Traduction.TradWord("Vous avez refusé les modifications sur les fournisseurs."));
                                    }
                                    else
                                    {
                                        // On acceptance, rows in the Added and ModifiedCurrent
                                        // states are counted separately for the log; a zero count
                                        // writes no line.
                                        var _newRow = _customerTable.SelectDataRows
                            (string.Empty, string.Empty, DataViewRowState.Added);
                                        if (_newRow.Length > 0)
                                        {
                                            bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs ajoutés") + " : " + _newRow.Length);
                                        }
                                        var _modifiedRow = _customerTable.SelectDataRows
                                    (string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                                        if (_modifiedRow.Length > 0)
                                        {
                                            bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs modifiés") + " : " + _modifiedRow.Length);
                                        }
                                    }

                                    // The form is disposed only after its DialogResult has been
                                    // read.
                                    fComapre.Dispose();
                                }));
                            }
                            else
                            {
                                bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs ajoutés") + " : " + 0);
                                bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs modifiés") + " : " + 0);
                            }
                        }
                        else
                        {
                            #region Refus des modifications sur les clients existants
                            // Without comparison, every modified existing customer is reverted and
                            // only new customers survive. For example, a file with five names of
                            // which three already exist reverts those three and logs 2 added and 0
                            // modified.
                            var _modifiedRow = _customerTable.SelectDataRows
(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                            for (int i = 0; i < _modifiedRow.Length; i++)
                            {
                                _modifiedRow[i].RejectChanges();
                            }
                            var _newRow = _customerTable.SelectDataRows
                                (string.Empty, string.Empty, DataViewRowState.Added);
                            if (_newRow.Length > 0)
                            {
                                bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs ajoutés") + " : " + _newRow.Length);
                            }
                            else
                            {
                                bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs ajoutés") + " : " + 0);
                            }
                            bgwImport.AddLogMessage(Traduction.TradWord("Nombre de fournisseurs modifiés") + " : " + 0);
                            #endregion
                        }
                    }

                    #endregion
                    #region UpdateTable
                    // The save and the switch to the link's user happen only when the run was not
                    // cancelled.
                    if (!bgwImport.CancellationPending)
                    {

                        // The save is performed as the user attached to the link row; the current
                        // id is passed to ToInt32 as the fallback value.
                        CurrentUser.ID = LinkExtensions.GetUserId(this.LinkRow).ToInt32(CurrentUser.ID);
                        // A progress value of -1 carries only the status message before the save,
                        // and 100 is reported once it completes.
                        bgwImport.ReportProgress(-1, Traduction.TradWord("Sauvegarde des modifications ..."));
                        db.Save();
                        bgwImport.ReportProgress(100, Traduction.TradWord("Sauvegarde des modifications ..."));
                    }
                    #endregion

                    bgwImport.AddLogMessage(Traduction.TradWord("FIN"));
                    bgwImport.ReportProgress(100);
                }
                #region Fermeture de la connexion
                finally
                {
                    if (db != null) 
                        db.Dispose();
                }

                #endregion
            }
            #region Arretes en cours de route
            catch (Exception ex)
            {
                // Errors from loading, reviewing or saving are written to the worker log instead
                // of being rethrown, so the worker ends normally and the log holds the reason.
                bgwImport.AddLogMessage(ex);
            }
            finally
            {
                if (verrou != null)
                    LockFonction.DelVerrou(verrou);

                // Restores the user saved at the start, undoing the switch made for the save.
                CurrentUser.ID = backUpUserId;

                bgwImport.EndLogMode();
                // Cleanup does not finish until ValidatedAction has fired and set the flag;
                // Application.DoEvents keeps processing messages while it waits.
                while (!_modifierReference)
                {
                    Application.DoEvents();
                }
                // A new delegate for the same instance method compares equal to the one added at
                // the start, so this removes that subscription.
                bgwImport.ValidatedAction -= new EventHandler(bgwAction_ValidatedAction);
            }
            #endregion
        }

        /// <summary>
        /// Offers three filter entries: both Excel formats together, then .xls only, then .xlsx
        /// only; _Read accepts exactly these two extensions.
        /// </summary>
        public override string GetFileFilter()
        {
            return "XLS, XLSX files (*.xls,*.xlsx)|*.xls;*.xlsx|XLS files (*.xls)|*.xls|XLSX files (*.xlsx)|*.xlsx";
        }
        /// <summary>
        /// permet d'aficher les option accesbile de la classes surchargées
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dr = System.Windows.Forms.DialogResult.None;

            // The form receives the current options object and the read-only flag; it is disposed
            // when the using block ends, and its dialog result is returned unchanged.
            using (var frmManager = new FormImportOptionsManager(_Options, _readOnly))
            {
                frmManager.Load();
                dr = frmManager.ShowDialog();
            }
            return dr;
        }

        /// <summary>
        /// A null argument is ignored and the current options stay in place; any non-null object
        /// that is not an ImportOptions throws ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            if (options != null)
            {
                // This local shadows the field of the same name, which is why the assignment below
                // goes through this.
                var _Options = options as ImportOptions;
                if (_Options == null)
                    throw new ArgumentOutOfRangeException();
                this._Options = _Options;
            }
        }

        /// <summary>
        /// Returns the live options object that the import reads.
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return this._Options;
        }


        /// <summary>
        /// The text produced here is what DeserializeOptions reads back.
        /// </summary>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this._Options);
        }

        public override void DeserializeOptions(string xml)
        {
            // If deserialization yields null or a different type, the as-cast gives null and fresh
            // default options are used instead.
            this._Options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this._Options == null)
            {
                this._Options = new ImportOptions();
            }
        }
        #region Gestion des licences
        public override bool CheckLicense()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Takes effect at the next ShowDialogOptions call, which passes the flag to the options
        /// form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this._readOnly = value;
        }

        public ILinkImportResult GetResult()
        {
            return null;
        }


        #region METHODES

        #region TRANSFORMATION D'UNE STRING EN EXCEL
        /// <summary>
        /// Opens a workbook, choosing the reader from the extension without regard to case:
        /// "clients.Xlsx" gives ".XLSX" and is read with readXLSX. A blank path throws
        /// ArgumentNullException, and any other extension throws FileLoadException. On failure the
        /// workbook is disposed before the exception is rethrown; on success the caller owns the
        /// returned workbook and must dispose it.
        /// </summary>
        static ValvoNia.Base.Xls.SpWorkBook _Read(string sFilePath)
        {
            if (string.IsNullOrWhiteSpace(sFilePath))
            {
                throw new ArgumentNullException("Le fichier en entrée est null.");
            }

            ValvoNia.Base.Xls.SpWorkBook objWorkBook = new ValvoNia.Base.Xls.SpWorkBook();

            try
            {
                string ext = Path.GetExtension(Path.GetFileName(sFilePath)).ToUpper();
                if (ext == ".XLS")
                    objWorkBook.read(sFilePath);
                else if (ext == ".XLSX")
                    objWorkBook.readXLSX(sFilePath);
                else
                    throw new FileLoadException("Le fichier ne possède pas le bon format.");

                return objWorkBook;
            }
            catch (Exception ex)
            {
                if (objWorkBook != null)
                    objWorkBook.Dispose();
                throw ex;
            }

        }
        #endregion



        #region ACTIONS DIVERSES
        /// <summary>
        /// Marks the action as validated, which releases the wait at the end of BgwImportDoWork.
        /// </summary>
        private void bgwAction_ValidatedAction(object sender, EventArgs e)
        {
            _modifierReference = true;

        }
        #endregion

        /// <summary>
        /// Rethrows the error reported by the database, so a failure raised during db.Save
        /// propagates as an exception to the outer catch of BgwImportDoWork.
        /// </summary>
        void bSave_OnSaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }
        #endregion  //Fin des Methodes
    }
}
