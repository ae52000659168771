using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Forms;
using Table = CrystalDecisions.CrystalReports.Engine.Table;

namespace Jalvavel.Edition.Cr2
{
    public class SpReportDocument : SolveVanReportDocument, IDisposable
    {
        private static ConnectionInfo mConnectionInfo;

        private ReportDocument mReportDocument;

        private ReportContext mCallingContext;

        private static ConnectionInfo ConnectionInfo
        {
            get
            {
                // The connection info is built once and shared by every instance. If building it
                // throws, the field stays null and the next access tries again.
                if (mConnectionInfo == null)
                {
                    mConnectionInfo = GetConectionInfo();
                }
                return mConnectionInfo;
            }
        }


        public ReportDocument ReportDocument => mReportDocument;

        /// <summary>
        /// Document Cryttal, on met les paramètres de connexion automatiquement
        /// </summary>
        /// <param name="reportDocument"></param>
        /// <param name="callingContext"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public SpReportDocument(ReportDocument reportDocument, ReportContext callingContext)
        {
            // The wrapped document is required because every member forwards to it. The context
            // may be null.
            if (reportDocument == null)
                throw new ArgumentNullException("reportDocument");

            this.mReportDocument = reportDocument;
            this.mCallingContext = callingContext;
        }

        public bool ContainTable(string tableName, bool subReportChecking=true)
        {
            return this.mReportDocument.ContainTable(tableName, subReportChecking);
        }

        /// <summary>
        /// Supprime les données de TMP_REPORT_FILTER_DATA pour sessionGuid.
        /// Uiliser en finaliztion pour supprimer la session d'export cryrtal report
        /// </summary>
        /// <param name="sessionGuid"></param>
        public void CleanTempData(Guid sessionGuid)
        {
            this.mReportDocument.CleanTempData(sessionGuid);
        }

        /// <summary>
        /// Défini le paramètre 'InsightRpt_Session_Guid' si un paramètre de ce nom existe sur rapport
        /// </summary>
        /// <param name="sessionGuid"></param>
        public void SetReportUserFilterGuidParameter(Guid sessionGuid)
        {
            // The parameter is set only when the report declares it by this exact name, so reports
            // without it are left untouched.
            if (mReportDocument.ParameterFields.Cast<ParameterField>().Any(p => p.Name == "InsightRpt_Session_Guid"))
            {
                mReportDocument.SetParameterValue("InsightRpt_Session_Guid", sessionGuid.ToString());
            }
        }

        /// <summary>
        /// Export de l'objet en fichier Excel binaire
        /// </summary>
        /// <param name="diskFileName"></param>
        public void ExcelExport(string diskFileName, ExcelFormatExport excelFormatExport)
        {
            // These separator options are attached to the export only for the two CSV cases. Excel
            // formats keep whatever format options the document already holds.
            CharacterSeparatedValuesFormatOptions fo = new CharacterSeparatedValuesFormatOptions();
            DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
            diskFileDestinationOptions.DiskFileName = diskFileName;
            // An enum value not listed here leaves the previous export format type on the
            // document, and the export still runs to disk.
            switch (excelFormatExport)
            {
                case ExcelFormatExport.Excel 	:
                    mReportDocument.ExportOptions.ExportFormatType = ExportFormatType.Excel;
                    break;
                //L'export Excel crée des fichers xls mais renvoit une erreur de CRM
                case ExcelFormatExport.ExcelRecord:
                    mReportDocument.ExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                    break;
                //Export CSV : remplacer l'extension par CSV
                case ExcelFormatExport.CSV_Comma		:
                case ExcelFormatExport.CSV_Semicolon	:
                    // The last four characters of the file name are replaced by ".csv", so the
                    // name must end with a four-character extension. For example, "out.xls"
                    // becomes "out.csv".
                    diskFileDestinationOptions.DiskFileName = diskFileDestinationOptions.DiskFileName.Substring(0, diskFileDestinationOptions.DiskFileName.Length - 4) + ".csv";
                    mReportDocument.ExportOptions.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                    switch (excelFormatExport)
                    {
                        case ExcelFormatExport.CSV_Semicolon	:
                            fo.SeparatorText = ";";
                            break;
                        default 			:
                            fo.SeparatorText = ",";
                            break;
                    }
                    mReportDocument.ExportOptions.ExportFormatOptions = fo;
                    break;
            }

            mReportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            mReportDocument.ExportOptions.DestinationOptions = diskFileDestinationOptions;
            mReportDocument.Export();
        }


        /// <summary>
        /// Export de l'objet en fichier Word
        /// </summary>
        /// <param name="diskFileName"></param>
        public void WordExport(string diskFileName)
        {
            DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
            mReportDocument.ExportOptions.ExportFormatType =
                ExportFormatType.WordForWindows;
            diskFileDestinationOptions.DiskFileName = diskFileName;

            mReportDocument.ExportOptions.ExportDestinationType =
                ExportDestinationType.DiskFile;
            mReportDocument.ExportOptions.DestinationOptions =
                diskFileDestinationOptions;
            mReportDocument.Export();
        }

        /// <summary>
        /// Export de l'objet en fichier PDF
        /// </summary>
        /// <param name="diskFileName"></param>
        public void PdfExport(string diskFileName)
        {
            DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
            mReportDocument.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
            diskFileDestinationOptions.DiskFileName = diskFileName;

            mReportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            mReportDocument.ExportOptions.DestinationOptions = diskFileDestinationOptions;
            mReportDocument.Export();
        }

        public Stream PdfExportToStream()
        {
            // The caller owns the returned stream and must dispose it.
            return mReportDocument.ExportToStream(ExportFormatType.PortableDocFormat);
        }

        /// <summary>
        /// Impression du rapport sur une imprimante
        /// </summary>
        /// <param name="printerSettings"></param>
        /// <param name="pageSettings"></param>
        public void PrintToPrinter(System.Drawing.Printing.PrinterSettings printerSettings, System.Drawing.Printing.PageSettings pageSettings)
        {
            mReportDocument.PrintToPrinter(printerSettings, pageSettings, false);
        }

        /// <summary>
        /// Imprimme le CR sur une imprimant
        /// </summary>
        /// <param name="printerSettings"></param>
        /// <param name="getDataPartLabelEventHandler">Evenment cliquablef fournit pour la méthode de TVariable_Adj_Control_Part</param>
        /// <param name="reportComments"></param>
        /// <exception cref="T:CrystalDecisions.Windows.Forms.VariablesNotCustomizableException">No fields have been selected to print in the report or no fields in the report are set to print.</exception>
        /// <exception cref="T:CrystalDecisions.Windows.Forms.RequiredParameterException">The report contains required parameter fields that need to be filled.</exception>
        /// <exception cref="T:CrystalDecisions.Windows.Forms.ReportNotInitializedException">The report was not initialized before calling this method.</exception>
        /// <exception cref="T:CrystalDecisions.Windows.Forms.NoExportOptionsGivenException">The destination type of the ReportOptions property of the print job is other than DestinationType.Printer.</exception>
        public void Print(System.Drawing.Printing.PrinterSettings printerSettings = null, GetDataPartLabelEventHandler getDataPartLabelEventHandler = null,
            string reportComments = null)
        {
            // A null comment leaves the existing report comments as they are.
            if (reportComments != null)
            {
                mReportDocument.SummaryInfo.ReportComments = reportComments;
            }

            // The loader is created with the calling context and run before printing, so the data
            // is in place when the report prints.
            using (var loader = new ReportTableLoader(this, null, callingContext: this.mCallingContext))
            {
                // The caller's handler is attached only for the duration of the load. The finally
                // block detaches it even when loading or printing throws.
                loader.GetDataNesdetLabelDetails += getDataPartLabelEventHandler;
                try
                {
                    loader.Load();

                    if (printerSettings == null)
                    {
                        // With no settings given, printing goes to the default printer with that
                        // printer's default page settings.
                        printerSettings = new System.Drawing.Printing.PrinterSettings();
                    }

                    mReportDocument.PrintToPrinter(printerSettings, printerSettings.DefaultPageSettings, false);
                }
                finally
                {
                    loader.GetDataNesdetLabelDetails -= getDataPartLabelEventHandler;
                }
            }
        }

        public void SetReportComments(string comments)
        {
            this.mReportDocument.SummaryInfo.ReportComments = comments;
        }

        public void SetFilterSession(Guid sessionGuid, ReportContext callingContext)
        {
            this.mReportDocument.SetFilterSession(sessionGuid, callingContext);
        }

        public void Dispose()
        {
            // Disposing this object disposes the wrapped report document, so the document must not
            // be used afterwards.
            mReportDocument.Dispose();
        }


        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport, Langue idLang, ReportContext context, ReportFilter reportFilter)
        {
            CrystalDecisions.Shared.ParameterFields dumy = null;
            bool dumy2 = true;
            // This overload forces parameter values. The parameter and page-number results it
            // produces are discarded.
            return GetDocument(selectedReport, idLang, context, reportFilter, true, ref dumy, ref dumy2);
        }

        /// <summary>
        /// Crée un document rapport Crytalreport à partir d'un pararmètre
        /// </summary>
        /// <param name="selectedReport"></param>
        /// <param name="idLang"></param>
        /// <param name="context"></param>
        /// <param name="reportFilter"></param>
        /// <returns></returns>
        public static SpReportDocument GetDocument(ReportCRFull_Row selectedReport, Langue idLang, ReportContext context, ReportFilter reportFilter, bool forceReportParam, ref ParameterFields reportUserParams, ref bool forcePageNumber)
        {
            string reportString;
            // A REP_FLG_PERSO of 0 loads the file from the "Rpt" folder under sBaseFolder. Any
            // other value loads it from "RptPrs".
            ReportDocument reportDocument = LoadReportDocument(Path.Combine(Path.Combine(Param.sBaseFolder, Convert.ToInt32(selectedReport.REP_FLG_PERSO) == 0 ? "Rpt" : "RptPrs"), selectedReport.REP_RPT_FILE.ToString()));

            // With a null context, no record selection, filter, parameter fill or translation is
            // applied. The document is returned exactly as loaded.
            if (context != null)
            {
                ///Sélection des enregistrements
                string recordSelection = ReportHelper.MatchParametersInFilterString(selectedReport.REP_PAR.ToString(), context);
                if (recordSelection.Length > 0)
                {
                    reportString = reportDocument.RecordSelectionFormula.ToString();
                    // New clauses are joined to any existing selection formula with " and ", so
                    // the report's own selection still applies.
                    if (reportString.Length > 0)
                    {
                        reportString = "(" + reportString + ") and ";
                    }
                    reportString += recordSelection;
                    reportDocument.RecordSelectionFormula = reportString;
                }

                ///Regiltres des rapports
                if (reportFilter != null)
                {
                    string filter = reportDocument.MatchFilterInFilterString(reportFilter, selectedReport.REP_PAR.ToString());
                    // The company clause is added only when all four conditions hold: a positive
                    // company id, an empty REP_PAR, a non-empty BradavanTblCpy, and no default criteria
                    // on the context. It goes on the first report table whose trimmed, upper-cased
                    // name is in BradavanTblCpy, then the loop stops. For example, CpyId 3 and table
                    // "orders " give "(ORDERS.CPY_ID_CPY=3)".
                    if (reportFilter.CpyId > 0 && selectedReport.REP_PAR == DBNull.Value && Variables.BradavanTblCpy.Count > 0
                        && (context.DefaultCriteria == null || context.DefaultCriteria.Count == 0))
                    {
                        //Filtre commun en plus de celui de la requète
                        foreach (Table table in reportDocument.Database.Tables)
                        {
                            if (Variables.BradavanTblCpy.Contains(table.Name.Trim().ToUpper()))
                            {
                                if (filter.Length > 0)
                                    filter += " and ";
                                filter += "(" + table.Name.Trim().ToUpper() + ".CPY_ID_CPY=" + reportFilter.CpyId.ToString() + ")";
                                break;
                            }
                        }
                    }
                    if (filter.Length > 0)
                    {
                        reportString = reportDocument.RecordSelectionFormula.ToString();
                        if (reportString.Length > 0)
                            reportString = "(" + reportString + ") and ";
                        reportString += filter;
                        reportDocument.RecordSelectionFormula = reportString;
                    }
                }

                if (reportDocument.ParameterFields.Count > 0)
                {
                    bool flg = true;
                    foreach (ParameterField pf in reportDocument.ParameterFields)
                    {
                        // A parameter whose ParameterFieldUsage2 has bit 32 set stops the scan at
                        // that parameter. Parameter values are then not filled here, and
                        // forcePageNumber is cleared for the caller.
                        if (((int)pf.ParameterFieldUsage2 & 32) == 32)
                        {
                            flg = false;
                            forcePageNumber = false;
                            break;
                        }
                    }
                    // Parameters are set only when no parameter carries that flag. Reports with no
                    // parameters at all skip this block and leave forcePageNumber unchanged.
                    if (flg)
                    {
                        if (!reportDocument.SetReportParametersValues(forceReportParam, selectedReport.REP_NAMTranslated, ref reportUserParams))
                        {
                            // A failed parameter fill returns null instead of a document, so
                            // callers of this overload must test for null.
                            reportDocument.Dispose();
                            return null;
                        }
                    }
                }
                // Translation runs last, after the selection formula and parameters are in place.
                reportDocument.TradDocument(idLang);
            }
            return new SpReportDocument(reportDocument, context);
        }

        /// <summary>
        /// Génére l'objets base de donner pour le document
        /// </summary>
        /// <param name="reportFile"></param>
        /// <returns></returns>
        private static ReportDocument LoadReportDocument(string reportFile)
        {
            ReportDocument reportDocument = new ReportDocument();
            try
            {
                reportDocument.Load(reportFile);
                //Remplacement des paramètre de connexion
                foreach (Table reportDocumentTable in reportDocument.Database.Tables)
                {
                    // Each main-report table gets the application login before the subreport logon
                    // call below.
                    TableLogOnInfo tableLogOnInfo = reportDocumentTable.LogOnInfo;
                    tableLogOnInfo.ConnectionInfo = ConnectionInfo;
                    reportDocumentTable.ApplyLogOnInfo(tableLogOnInfo);
                }
                //Remplacement des paramètres de connexion des sous-états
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
        /// Créé des paramètre de connexion aux base de donnée
        /// </summary>
        /// <returns></returns>
        private static ConnectionInfo GetConectionInfo()
        {
            ConnectionInfo conInf = new ConnectionInfo();
            try
            {
                conInf.ServerName = Variables.RootParameters.ServerName;
                conInf.UserID = Variables.RootParameters.UserName;
                conInf.IntegratedSecurity = false;
                conInf.DatabaseName = Variables.RootParameters.DatabaseName;

                conInf.Password = Variables.RootParameters.UserPassword;

                Log.WriteLog(LogEventType.Information, "Paramètres de connexion Crystal Report", "", "");
                Log.WriteLog(LogEventType.Information, "Serveur : " + conInf.ServerName, "", "");
                Log.WriteLog(LogEventType.Information, "Base : " + conInf.DatabaseName, "", "");
                Log.WriteLog(LogEventType.Information, "Utilisateur : " + conInf.UserID, "", "");
                // The password is written to the log only as a mask.
                Log.WriteLog(LogEventType.Information, "Mot de passe : ********", "", "");
            }
            catch
            {
                throw;
            }
            return conInf;
        }

    }
}
