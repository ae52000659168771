/*
 * Wraps a Crystal Reports ReportDocument that is loaded from a .rpt file under Param.sBaseFolder,
 * logged on with one static ConnectionInfo, optionally filtered, given parameters and translated,
 * then exported or printed. GetDocument is the entry point: it calls CreateDocument, extends the
 * record selection formula from the calling context and report filter, and wraps the result. Most
 * instance methods pass straight through to the wrapped document, and Dispose releases it, so the
 * wrapper owns the ReportDocument it is given. Each export method writes ExportOptions on the
 * wrapped document before calling Export, so those settings remain on it afterwards.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace Jalvavel.Edition.Cr1
{
    /// <summary>
    /// Wrapper that owns one loaded ReportDocument together with the ReportContext it was built
    /// for.
    /// </summary>
    public class SpReportDocument : SolveVanReportDocument, IDisposable
    {
        public ReportDocument ReportDocument { get { return _reportDocument; } }

        private ReportDocument _reportDocument;
        /// <summary>
        /// Built from Variables.RootParameters on first use and then shared by every report this
        /// class loads in the process.
        /// </summary>
        private static ConnectionInfo _connectionInfo;
        private static ConnectionInfo ConnectionInfo
        {
            get
            {
                // A failed build throws and leaves the field null, so this getter tries again on
                // the next call.
                if (_connectionInfo == null)
                    _connectionInfo = CreateConnectionInfo();
                return _connectionInfo;
            }
        }

        /// <summary>
        /// Kept so that Print can hand it to ReportTableLoader; it is stored as given, null
        /// included.
        /// </summary>
        private ReportContext _callingContext;

        /// <summary>
        /// A null report document is rejected at once, so every member can dereference
        /// _reportDocument without a check.
        /// </summary>
        public SpReportDocument(ReportDocument reportDocument, ReportContext callingContext)
        {
            if (reportDocument == null)
                throw new ArgumentNullException("reportDocument");
            this._reportDocument = reportDocument;

            this._callingContext = callingContext;
        }
        public bool ContainTable(string tableName, bool subReportChecking = true)
        {
            return _reportDocument.ContainTable(tableName, subReportChecking);
        }
        public void CleanTempData(Guid sessionGuid)
        {
            this._reportDocument.CleanTempData(sessionGuid);
        }
        public void SetReportUserFilterGuidParameter(Guid sessionGuid)
        {

            // Reports that do not declare the session parameter are left unchanged; only an exact
            // name match receives the Guid as a string.
            if (_reportDocument.ParameterFields.Cast<ParameterField>()
                .Any(p => p.Name == ValvoNia.Base.Param.SESSIONGUID_PARAM_NAME))
                _reportDocument.SetParameterValue(ValvoNia.Base.Param.SESSIONGUID_PARAM_NAME, sessionGuid.ToString());
        }
        /// <summary>
        /// Exports to a disk file in the chosen format; an enum value with no matching case keeps
        /// whatever ExportFormatType the document already had.
        /// </summary>
        public void ExcelExport(string diskFileName, ExcelFormatExport excelFormatExport)
        {
            CharacterSeparatedValuesFormatOptions formatOptions;
            DiskFileDestinationOptions fileDestinationOptions = new CrystalDecisions.Shared.DiskFileDestinationOptions();

            this._reportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            fileDestinationOptions.DiskFileName = diskFileName;

            switch (excelFormatExport)
            {
                case ExcelFormatExport.Excel:
                    this._reportDocument.ExportOptions.ExportFormatType = ExportFormatType.Excel;
                    break;
                case ExcelFormatExport.ExcelRecord:
                    this._reportDocument.ExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                    break;
                case ExcelFormatExport.CSV_Comma:
                case ExcelFormatExport.CSV_Semicolon:
                    this._reportDocument.ExportOptions.ExportFormatType = ExportFormatType.Text;
                    // The last four characters are taken to be a dot and a three-letter extension
                    // and are replaced, so "sales.xls" becomes "sales.csv"; a name shorter than
                    // four characters makes Substring throw.
                    fileDestinationOptions.DiskFileName = fileDestinationOptions.DiskFileName.Substring(0, fileDestinationOptions.DiskFileName.Length - 4) + ".csv";
                    formatOptions = new CharacterSeparatedValuesFormatOptions();
                    formatOptions.SeparatorText = "|";
                    // The semicolon variant overrides the separator set just above; both CSV cases
                    // use text export with these character-separated options.
                    if (excelFormatExport == ExcelFormatExport.CSV_Semicolon)
                        formatOptions.SeparatorText = ";";
                    this._reportDocument.ExportOptions.ExportFormatOptions = formatOptions;
                    break;
            }
            // The destination is attached only after the switch, so the CSV case can rename the
            // file first.
            this._reportDocument.ExportOptions.DestinationOptions = fileDestinationOptions;
            this._reportDocument.Export();
        }
        public void WordExport(string diskFileName)
        {
            DiskFileDestinationOptions fileDestinationOptions = new CrystalDecisions.Shared.DiskFileDestinationOptions();

            this._reportDocument.ExportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
            this._reportDocument.ExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.WordForWindows;
            fileDestinationOptions.DiskFileName = diskFileName;
            this._reportDocument.ExportOptions.DestinationOptions = fileDestinationOptions;
            this._reportDocument.Export();
        }
        public void PdfExport(string diskFileName)
        {
            DiskFileDestinationOptions fileDestinationOptions = new CrystalDecisions.Shared.DiskFileDestinationOptions();

            this._reportDocument.ExportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
            this._reportDocument.ExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
            fileDestinationOptions.DiskFileName = diskFileName;
            this._reportDocument.ExportOptions.DestinationOptions = fileDestinationOptions;
            this._reportDocument.Export();
        }

        /// <summary>
        /// Unlike the disk exports, this leaves ExportOptions unchanged, and the caller receives
        /// the stream the engine returns.
        /// </summary>
        public Stream PdfExportToStream()
        {
            return this._reportDocument.ExportToStream(ExportFormatType.PortableDocFormat);
        }

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings)
        {
            this._reportDocument.PrintToPrinter(printerSettings, pageSettings, false);
        }
        /// <summary>
        /// Loads the report's table data through ReportTableLoader and then prints; when
        /// reportComments is null the existing summary comments are kept.
        /// </summary>
        public void Print(PrinterSettings printerSettings = null, GetDataPartLabelEventHandler getDataPartLabelEventHandler = null, string reportComments = null)
        {
            if (reportComments != null)
                _reportDocument.SummaryInfo.ReportComments = reportComments;

            using (ReportTableLoader reportTableLoader = new ReportTableLoader(this, null, this._callingContext, null, null))
            {
                // Adding a null handler to an event does nothing, so callers that pass no label
                // handler still print normally.
                reportTableLoader.GetDataNesdetLabelDetails += getDataPartLabelEventHandler;

                try
                {
                    reportTableLoader.Load();
                    // A new PrinterSettings targets the system default printer, and its
                    // DefaultPageSettings supplies the page layout.
                    if (printerSettings == null)
                        printerSettings = new PrinterSettings();

                    this._reportDocument.PrintToPrinter(printerSettings, printerSettings.DefaultPageSettings, false);
                }
                finally
                {
                    // Detaching in finally means a failed load or print leaves no handler attached
                    // to the loader before it is disposed.
                    reportTableLoader.GetDataNesdetLabelDetails -= getDataPartLabelEventHandler;
                }
            }

        }

        public void SetReportComments(string comments)
        {
            this._reportDocument.SummaryInfo.ReportComments = comments;
        }
        public void SetFilterSession(Guid sessionGuid, ReportContext callingContext)
        {
            _reportDocument.SetFilterSession(sessionGuid, callingContext);
        }

        public void Dispose()
        {
            this._reportDocument.Dispose();
        }

        /// <summary>
        /// Convenience overload that always forces parameter entry and throws away the parameter
        /// and page-number outputs.
        /// </summary>
        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport
        , ValvoNia.Base.Enums.Langue idLang, ReportContext context, ReportFilter reportFilter)
        {
            ParameterFields reportUserParams = null;
            bool forcePageNumber = true;
            return GetDocument(selectedReport, idLang, context, reportFilter, true, ref reportUserParams, ref forcePageNumber);
        }
        /// <summary>
        /// Returns null after disposing the loaded document when SetReportParametersValues reports
        /// failure; otherwise the caller owns the returned wrapper. With a null context the report
        /// is returned as loaded, with no filtering, parameters or translation.
        /// </summary>
        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport
            , ValvoNia.Base.Enums.Langue idLang, ReportContext context, ReportFilter reportFilter
            , bool forceReportParam, ref ParameterFields reportUserParams, ref bool forcePageNumber)
        {
            // A REP_FLG_PERSO of 0 selects the CRPRINT folder and any other value CrPrintStand, so
            // file "inv.rpt" with flag 0 loads sBaseFolder\CRPRINT\inv.rpt.
            ReportDocument reportDocument = CreateDocument(Path.Combine(Path.Combine(Param.sBaseFolder
                            , (Convert.ToInt32(selectedReport.REP_FLG_PERSO) == 0
                                ? "CRPRINT"
                                : "CrPrintStand")), selectedReport.REP_RPT_FILE.ToString()));

            //////filtre des parameters sur l'ecran filtre standard
            if (context != null)  // on match les parametres
            {
                string recordParamString = ReportHelper.MatchParametersInFilterString(selectedReport.REP_PAR.ToString(), context);
                    
                // The existing formula is wrapped in parentheses before the new clause is
                // appended, so "{A.X} = 1 or {A.Y} = 2" plus "{B.Z} > 0" becomes "({A.X} = 1 or
                // {A.Y} = 2) and {B.Z} > 0", keeping the original "or" grouped.
                if (recordParamString.Length > 0)
                {
                    string recordFormula = "";

                    recordFormula = reportDocument.RecordSelectionFormula.ToString();
                    if (recordFormula.Length > 0)
                        recordFormula = "(" + recordFormula + ") and ";
                    recordFormula = recordFormula + recordParamString;

                    reportDocument.RecordSelectionFormula = recordFormula;
                }

                if (reportFilter != null)
                {
                    // This filter clause starts from the formula built from the report filter and
                    // REP_PAR, and may gain a company condition below.
                    string extraRecordFormula = reportDocument.MatchFilterInFilterString(reportFilter, selectedReport.REP_PAR.ToString());

                    // The company clause is added only when the context has no default criteria,
                    // CpyId is positive, REP_PAR is DBNull and BradavanTblCpy is not empty; if any
                    // one of these fails, the clause from MatchFilterInFilterString is used alone.
                    if ((context.DefaultCriteria != null && context.DefaultCriteria.Count > 0) || reportFilter.CpyId <= 0
                        || selectedReport.REP_PAR != DBNull.Value || Variables.BradavanTblCpy.Count <= 0)
                    {

                    }
                    else
                    {
                        //tous les filtres possibles sont déjà implantés on en rajoute qd meme 
                        foreach (Table table in reportDocument.Database.Tables)
                            if (Variables.BradavanTblCpy.Contains(table.Name.Trim().ToUpper()))
                            {
                                if (extraRecordFormula.Length > 0)
                                    extraRecordFormula += " and ";
                                // Only the first report table found in BradavanTblCpy gets the CPY_ID
                                // condition, because of the break; for table ORDERS and company 3
                                // the clause reads {ORDERS.CPY_ID} = 3.
                                extraRecordFormula += "{" + table.Name.Trim().ToUpper() + ".CPY_ID} = " + reportFilter.CpyId + "";
                                break;
                            }
                    }

                    // This reads the formula again, so it already includes the parameter clause
                    // added above and nests it inside the new parentheses.
                    if (extraRecordFormula.Length > 0)
                    {
                        string recordFormula = reportDocument.RecordSelectionFormula.ToString();
                        if (recordFormula.Length > 0)
                            recordFormula = "(" + recordFormula + ") and ";
                        recordFormula = recordFormula + extraRecordFormula;
                        reportDocument.RecordSelectionFormula = recordFormula;
                    }
                }

                // One linked parameter anywhere turns off the parameter step for the whole report
                // and clears forcePageNumber for the caller.
                if (reportDocument.ParameterFields.Count > 0)
                {
                    bool hasParameterPage = true;
                    foreach (ParameterField parameterField in reportDocument.ParameterFields)
                    {
                        // A bitwise test, because ParameterFieldUsage2 is a flags value and a
                        // parameter can carry IsLinked along with other usages.
                        if ((parameterField.ParameterFieldUsage2 & ParameterFieldUsage2.IsLinked)
                                    == ParameterFieldUsage2.IsLinked)
                        {
                            hasParameterPage = false;
                            forcePageNumber = false;
                            break;
                        }
                    }
                    if (hasParameterPage)
                        if (!reportDocument.SetReportParametersValues(forceReportParam, selectedReport.REP_NAMTranslated, ref reportUserParams))
                        {
                            // The document is disposed here because no wrapper will own it once
                            // null is returned.
                            reportDocument.Dispose();
                            return null;
                        }
                }

                // Translation runs last, after filters and parameters are set, and only when a
                // context was supplied.
                reportDocument.TradDocument(idLang);
            }

            return new SpReportDocument(reportDocument, context);
        }




        /// <summary>
        /// Loads the file and gives every main-report table, and then the whole document, the
        /// shared credentials. Any failure, including one while building ConnectionInfo, disposes
        /// the half-built document before rethrowing, so callers never receive one.
        /// </summary>
        private static ReportDocument CreateDocument(string reportFilename)
        {
            ReportDocument reportDocument = new ReportDocument();
            try
            {
                reportDocument.Load(reportFilename);

                // Each table's own LogOnInfo is updated and applied again, because changing the
                // copy alone does not reconnect the table.
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in reportDocument.Database.Tables)
                {
                    TableLogOnInfo logOnInfo = table.LogOnInfo;
                    logOnInfo.ConnectionInfo = ConnectionInfo;
                    table.ApplyLogOnInfo(logOnInfo);
                }

                reportDocument.SetDatabaseLogon(ConnectionInfo.UserID, ConnectionInfo.Password, ConnectionInfo.ServerName, ConnectionInfo.DatabaseName);
            }
            catch
            {
                reportDocument.Dispose();
                throw;
            }
            return reportDocument;
        }
        /// <summary>
        /// Copies server, database, user and password from Variables.RootParameters with SQL
        /// authentication, and writes the settings to the debug log.
        /// </summary>
        private static CrystalDecisions.Shared.ConnectionInfo CreateConnectionInfo()
        {
            CrystalDecisions.Shared.ConnectionInfo connectionInfo = new CrystalDecisions.Shared.ConnectionInfo();
            try
            {
                connectionInfo.ServerName = Variables.RootParameters.ServerName;
                connectionInfo.DatabaseName = Variables.RootParameters.DatabaseName;
                connectionInfo.IntegratedSecurity = false;
                connectionInfo.UserID = Variables.RootParameters.UserName;
                connectionInfo.Password = Variables.RootParameters.UserPassword;
                // Asterisks are logged in place of the password value; the other fields are logged
                // as they are.
                Log.WriteLog(LogEventType.DEBUG_MESSAGE, "Report CreateConnectionInfo  Password=" + "********", string.Empty, string.Empty);
                Log.WriteLog(LogEventType.DEBUG_MESSAGE, "Report CreateConnectionInfo UserID=" + connectionInfo.UserID, string.Empty, string.Empty);
                Log.WriteLog(LogEventType.DEBUG_MESSAGE, "Report CreateConnectionInfo IntegratedSecurity= false", string.Empty, string.Empty);
                Log.WriteLog(LogEventType.DEBUG_MESSAGE,  "Report CreateConnectionInfo ServerName=" + connectionInfo.ServerName, string.Empty, string.Empty);
                Log.WriteLog(LogEventType.DEBUG_MESSAGE, "Report CreateConnectionInfo DatabaseName=" + connectionInfo.DatabaseName, string.Empty, string.Empty);
            }
            catch
            {
                throw;
            }
            return connectionInfo;
        }



    }

}
