/*
 * Wraps a Crystal Reports ReportDocument loaded from an .rpt file on disk, and offers export to
 * file or stream, printing, and parameter and filter setup on it. GetDocument is the entry point.
 * It picks the standard or custom report folder, and LoadReport opens the file and points every
 * table at one connection that is built on first use from the root parameters. GetDocument then
 * builds the record selection formula from the calling context and the user filter, fills
 * parameters and translates the document before wrapping it. Instance methods act on that single
 * wrapped document, and Dispose releases it.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Table = CrystalDecisions.CrystalReports.Engine.Table;

namespace Jalvavel.Edition.Cr0
{
    public class SpReportDocument : SolveVanReportDocument, IDisposable
    {
        /// <summary>
        /// Built once on first use and shared by every report in the process. Later changes to the
        /// root parameters are not picked up. If building it fails the exception propagates, it
        /// stays null, and it is rebuilt on the next access.
        /// </summary>
        private static ConnectionInfo _connectionInfo;
        /// <summary>
        /// Reading this property is what triggers the first build of the shared connection, so the
        /// first LoadReport call also pays for GetConnectionInfo.
        /// </summary>
        private static ConnectionInfo ConnectionInfo
        {
            get
            {
                if (_connectionInfo == null)
                    _connectionInfo = GetConnectionInfo();
                return _connectionInfo;
            }
        }

        /// <summary>
        /// Exposes the wrapped engine object itself, so anything done to it here is seen by the
        /// wrapper too; it must not be used after Dispose.
        /// </summary>
        public ReportDocument ReportDocument => _reportDocument;

        private ReportDocument _reportDocument;
        /// <summary>
        /// Kept so that Print can hand the same context to the table loader that GetDocument used
        /// for filtering; it may be null.
        /// </summary>
        private ReportContext _callingContext;

        public SpReportDocument(ReportDocument reportDocument, ReportContext callingContext)
        {
            if (reportDocument == null) throw new ArgumentNullException("reportDocument");
            this._reportDocument = reportDocument;
            _callingContext = callingContext;
        }

        public bool ContainTable(string tableName, bool subReportChecking = true)
        {
            return _reportDocument.ContainTable(tableName, subReportChecking);
        }

        public void CleanTempData(Guid sessionGuid)
        {
            _reportDocument.CleanTempData(sessionGuid);
        }

        public void SetReportUserFilterGuidParameter(Guid sessionGuid)
        {
            // The value is set only when the report declares a parameter with this exact name, so
            // reports without it are left untouched. The Guid is passed as its default string
            // form.
            if (_reportDocument.ParameterFields.Cast<ParameterField>().Any(p => p.Name == "UserFilterGuid"))
            {
                _reportDocument.SetParameterValue(SpReportParameter.ReportParamUserFilterGuid, sessionGuid.ToString());
            }
        }

        /// <summary>
        /// The destination options object is filled before it is attached, and Export then writes
        /// synchronously to disk with whatever format is chosen here.
        /// </summary>
        public void ExcelExport(string diskFileName, ExcelFormatExport excelFormatExport)
        {
            CharacterSeparatedValuesFormatOptions csvFormatOptions = new CharacterSeparatedValuesFormatOptions();
            DiskFileDestinationOptions diskFileDestinationOption = new DiskFileDestinationOptions();
            diskFileDestinationOption.DiskFileName = diskFileName;
            _reportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;

            switch (excelFormatExport)
            {
                case ExcelFormatExport.Excel:
                    _reportDocument.ExportOptions.ExportFormatType = ExportFormatType.Excel;
                    break;
                case ExcelFormatExport.ExcelRecord:
                    _reportDocument.ExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                    break;
                case ExcelFormatExport.CSV_Comma:
                case ExcelFormatExport.CSV_Semicolon:
                    // Replaces the last four characters with ".csv", which assumes the caller
                    // passed a name ending in a dot and a three-letter extension; for example
                    // "c:\out\list.xls" becomes "c:\out\list.csv".
                    diskFileDestinationOption.DiskFileName = diskFileDestinationOption.DiskFileName.Substring(0,
                        diskFileDestinationOption.DiskFileName.Length - 4) + ".csv";
                    _reportDocument.ExportOptions.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                    if (excelFormatExport == ExcelFormatExport.CSV_Semicolon)
                        csvFormatOptions.SeparatorText = ";";
                    else
                        csvFormatOptions.SeparatorText = ",";
                    _reportDocument.ExportOptions.ExportFormatOptions = csvFormatOptions;
                    break;
            }

            _reportDocument.ExportOptions.DestinationOptions = diskFileDestinationOption;
            _reportDocument.Export();
        }

        public void WordExport(string diskFileName)
        {
            // The options object is attached before DiskFileName is set; this still works because
            // the same instance is read when Export runs.
            DiskFileDestinationOptions diskFileDestinationOption = new DiskFileDestinationOptions();
            _reportDocument.ExportOptions.DestinationOptions = diskFileDestinationOption;
            _reportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            _reportDocument.ExportOptions.ExportFormatType = ExportFormatType.WordForWindows;
            diskFileDestinationOption.DiskFileName = diskFileName;
            _reportDocument.Export();
        }

        public void PdfExport(string diskFileName)
        {
            DiskFileDestinationOptions diskFileDestinationOption = new DiskFileDestinationOptions();
            _reportDocument.ExportOptions.DestinationOptions = diskFileDestinationOption;
            _reportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            _reportDocument.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
            diskFileDestinationOption.DiskFileName = diskFileName;
            _reportDocument.Export();
        }

        public Stream PdfExportToStream()
        {
            // The returned stream belongs to the caller, who must dispose it.
            return _reportDocument.ExportToStream(ExportFormatType.PortableDocFormat);
        }

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings)
        {
            _reportDocument.PrintToPrinter(printerSettings, pageSettings, false);
        }

        /// <summary>
        /// Unlike PrintToPrinter, this loads the report's table data through ReportTableLoader
        /// first, so it can be called on a document whose data has not been filled yet.
        /// </summary>
        public void Print(PrinterSettings printerSettings = null,
            GetDataPartLabelEventHandler getDataPartLabelEventHandler = null, string reportComments = null)
        {
            if (reportComments != null)
                _reportDocument.SummaryInfo.ReportComments = reportComments;
            using (ReportTableLoader reportTableLoader = new ReportTableLoader(this, null, _callingContext, null, null))
            {
                // Adding a null handler leaves the event unchanged, so the default argument is
                // harmless here.
                reportTableLoader.GetDataNesdetLabelDetails += getDataPartLabelEventHandler;
                try
                {
                    reportTableLoader.Load();
                    // With no settings given, a new PrinterSettings targets the system default
                    // printer, and its default page settings are used for the page layout.
                    if (printerSettings == null) printerSettings = new PrinterSettings();

                    _reportDocument.PrintToPrinter(printerSettings, printerSettings.DefaultPageSettings, false);
                }
                finally
                {
                    // Detached in finally so the caller's handler is removed even when Load or
                    // printing throws, before the loader is disposed.
                    reportTableLoader.GetDataNesdetLabelDetails -= getDataPartLabelEventHandler;
                }
            }
        }

        public void SetReportComments(string comments)
        {
            _reportDocument.SummaryInfo.ReportComments = comments;
        }

        public void SetFilterSession(Guid sessionGuid, ReportContext callingContext)
        {
            _reportDocument.SetFilterSession(sessionGuid, callingContext);
        }

        public void Dispose()
        {
            _reportDocument.Dispose();
        }

        /// <summary>
        /// Shorthand that always forces report parameters and discards the parameter values and the
        /// page-number flag that the full overload hands back.
        /// </summary>
        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport, ValvoNia.Base.Enums.Langue idLang,
            ReportContext context, ReportFilter reportFilter)
        {
            ParameterFields newReportParams = null;
            bool forcePageNumber = true;
            return GetDocument(selectedReport, idLang, context, reportFilter, true, ref newReportParams, ref forcePageNumber);
        }

        /// <summary>
        /// Returns null when parameter entry fails or is cancelled, as the inline comment below
        /// notes. When context is null the report is loaded and wrapped as it is, with no filter,
        /// parameters or translation.
        /// </summary>
        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport, ValvoNia.Base.Enums.Langue idLang,
            ReportContext context, ReportFilter reportFilter, bool forceReportParam, ref ParameterFields reportUserParams,
            ref bool forcePageNumber)
        {
            string reportFilterString = "";

            // A REP_FLG_PERSO of zero selects the Rapport subfolder of the base folder, and any
            // other value selects RapportPerso; the file name comes from REP_RPT_FILE.
            ReportDocument reportDocument = LoadReport(System.IO.Path.Combine(System.IO.Path.Combine(Param.sBaseFolder,
                (Convert.ToInt32(selectedReport.REP_FLG_PERSO) == 0) ? @"Rapport\" : @"RapportPerso\"),
                selectedReport.REP_RPT_FILE.ToString()));

            if (context != null)
            {
                string filterString = reportDocument.RecordSelectionFormula.ToString();

                reportFilterString = ReportHelper.MatchParametersInFilterString(selectedReport.REP_PAR.ToString(),
                    context);
                // Each added filter wraps what is already there in parentheses before appending;
                // for example "{A.x} = 1" plus "{B.y} = 2" gives "({A.x} = 1) AND {B.y} = 2". This
                // keeps any OR in the report's own formula bound correctly.
                if (reportFilterString.Length > 0)
                {
                    if (filterString.Length > 0)
                        filterString = "(" + filterString + ") AND ";
                    filterString += reportFilterString;
                }

                if (reportFilter != null)
                {
                    string reportFilterStr = reportDocument.MatchFilterInFilterString(reportFilter,
                        selectedReport.REP_PAR.ToString());

                    // Pour un cockpit, le filtre utilisateur sur l'etablissement ne doit pas s'appliquer sur tous les tables de ce type
                    if (Variables.BradavanTblCpy.Count > 0 && selectedReport.REP_PAR == System.DBNull.Value &&
                        reportFilter.CpyId > 0 &&
                        (context.DefaultCriteria == null || context.DefaultCriteria.Count == 0))
                    {
                        // Only the first table whose upper-cased, trimmed name is in BradavanTblCpy
                        // gets the company restriction. The break stops the others, which is how
                        // the cockpit case avoids filtering every table of that kind.
                        foreach (Table t in reportDocument.Database.Tables)
                        {
                            if (Variables.BradavanTblCpy.Contains(t.Name.Trim().ToUpper()))
                            {
                                if (reportFilterStr.Length > 0) reportFilterStr += " AND ";
                                // For a table named "Sale " with CpyId 5, this appends a clause on
                                // SALE.odbc_key that keeps only rows linked to company 5 through
                                // SPE_COMTABLINK.
                                reportFilterStr += "("
                                                   + t.Name.Trim().ToUpper()
                                                   + ".odbc_key IN ( SELECT ROW_ID FROM ROW WHERE ROW_TAB_NAM = '"
                                                   + t.Name.Trim().ToUpper()
                                                   +
                                                   "' AND EXISTS ( SELECT 1 FROM SPE_COMTABLINK WHERE LNK_ROW_LFT = ROW_LFT AND LNK_ROW_RGT = ROW_RGT AND LNK_CPY_ID = "
                                                   + reportFilter.CpyId + " ) ) )";
                                break;
                            }
                        }
                    }

                    if (reportFilterStr.Length > 0)
                    {
                        if (filterString.Length > 0)
                            filterString = "(" + filterString + ") AND ";
                        filterString += reportFilterStr;
                    }
                }
                // This is assigned even when both added filters are empty, in which case the
                // report's original formula is written back unchanged.
                reportDocument.RecordSelectionFormula = filterString;

                if (reportDocument.ParameterFields.Count > 0)
                {
                    bool lookingForProperties = true;
                    foreach (ParameterField param in reportDocument.ParameterFields)
                    {
                        // If any parameter is editable on the panel, parameter filling is skipped
                        // and forcePageNumber is cleared for the caller; reports whose parameters
                        // are all non-panel go through SetReportParametersValues instead.
                        if ((param.ParameterFieldUsage2 & ParameterFieldUsage2.EditableOnPanel) ==
                            ParameterFieldUsage2.EditableOnPanel)
                        {
                            lookingForProperties = false;
                            forcePageNumber = false;
                            break;
                        }
                    }

                    if (lookingForProperties)
                    {
                        if (!reportDocument.SetReportParametersValues(forceReportParam, selectedReport.REP_NAMTranslated, ref reportUserParams))
                        {
                            // Callers must handle null; the loaded ReportDocument is disposed
                            // on this path.
                            reportDocument.Dispose();
                            return null;
                        }
                    }
                }
                reportDocument.TradDocument(idLang);
            }
            return new SpReportDocument(reportDocument, context);

        }

        /// <summary>
        /// Logon info is applied table by table and then once more for the whole document, so every
        /// table and the rest of the document get the shared server, database and credentials.
        /// </summary>
        private static ReportDocument LoadReport(string path)
        {
            ReportDocument reportDocument = new ReportDocument();
            try
            {
                reportDocument.Load(path);
                foreach (Table t in reportDocument.Database.Tables)
                {
                    TableLogOnInfo logonInfo = t.LogOnInfo;
                    logonInfo.ConnectionInfo = ConnectionInfo;
                    t.ApplyLogOnInfo(logonInfo);
                }

                reportDocument.SetDatabaseLogon(Jalvavel.Edition.Cr0.SpReportDocument.ConnectionInfo.UserID,
                    SpReportDocument.ConnectionInfo.Password,
                    SpReportDocument.ConnectionInfo.ServerName,
                    SpReportDocument.ConnectionInfo.DatabaseName);
            }
            catch
            {
                // The engine object is disposed before rethrowing so that a failed load does not
                // leave an open document behind; callers see the original exception.
                reportDocument.Dispose();
                throw;
            }

            return reportDocument;
        }

        /// <summary>
        /// Copies server, database, user and password from the root parameters and uses SQL
        /// credentials rather than integrated security. The password is written to the log only as
        /// asterisks.
        /// </summary>
        private static ConnectionInfo GetConnectionInfo()
        {
            ConnectionInfo connInfo = new ConnectionInfo();
            try
            {
                connInfo.ServerName = Variables.RootParameters.ServerName;
                connInfo.DatabaseName = Variables.RootParameters.DatabaseName;
                connInfo.UserID = Variables.RootParameters.UserName;
                connInfo.Password = Variables.RootParameters.UserPassword;
                connInfo.IntegratedSecurity = false;
                Log.WriteLog(LogEventType.Information, "Integrated security. = True", "", "");
                Log.WriteLog(LogEventType.Information, "Server= " + connInfo.ServerName, "", "");
                Log.WriteLog(LogEventType.Information, "Database= " + connInfo.DatabaseName, "", "");
                Log.WriteLog(LogEventType.Information, "User= " + connInfo.UserID, "", "");
                Log.WriteLog(LogEventType.Information, "Password= ****", "", "");

                return connInfo;
            }
            catch
            {
                throw;
            }
        }
    }
}
