/*
 * Chooses, once per process, which Crystal Reports integration package creates report documents,
 * and routes document creation through it. The static constructor runs DetectVersion, which probes
 * the GAC for the report server assembly from the newest supported runtime to the oldest and keeps
 * the first match whose bitness fits the process. GetDocument and GetCrystalReportDocument then
 * dispatch to the Cr0, Cr1 or Cr2 implementation. The public entry points build a ReportFilter and
 * ReportContext, get a document, fill it with ReportTableLoader, and then print it or export it to
 * PDF, Excel or a stream. When no runtime was found, document creation throws
 * CrNotInstalledException.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Edition.Cr0;
using Jalvavel.Edition.Cr1;
using Jalvavel.Edition.Cr2;
using Jalvavel.Edition.Enum;
using ValvoNia.Base.Gac;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base.Filter;

namespace Jalvavel.Edition
{
    public static class CrystalReportManager
    {
        /// <summary>
        /// Integration packages, in order of preference. Null means detection found nothing. Each
        /// other value maps to one runtime version string in GetVerInfo.
        /// </summary>
        enum CRPreferenceVersion
        {
            Null = -1,
            Cr0 = 0,
            Cr1 = 1,
            Cr2 = 2
        }

        /// <summary>
        /// Composite assembly-name template. {0} takes a version string such as 13.0.4000, and {1}
        /// takes the processor architecture chosen in CheckIfAssemblyInMemory.
        /// </summary>
        const string REPORTSERVERASSEMBLY = "CrystalDecisions.ReportAppServer.Controllers, Version = {0}, Culture = neutral, PublicKeyToken = 692fbea5521e1304, processorArchitecture={1}";

        /// <summary>
        /// Runtime versions probed. CrVersion2 belongs to Cr0, CrVersion3 to Cr1 and CrVersion4 to
        /// Cr2, as mapped in GetVerInfo.
        /// </summary>
        const string CrVersion2 = "13.0.2000";
        const string CrVersion3 = "13.0.3500";
        const string CrVersion4 = "13.0.4000";

        /// <summary>
        /// A 64-bit process looks for the AMD64 build of the assembly, and any other process looks
        /// for MSIL.
        /// </summary>
        const string AMD64 = "AMD64";
        const string MSIL = "MSIL";

        /// <summary>
        /// Set by the static constructor. It stays Null when no runtime matches, and then both
        /// factory methods throw.
        /// </summary>
        static CRPreferenceVersion crPreferenceVersion;

        static CrystalReportManager()
        {
            // Reset to Null before detection, because DetectVersion only assigns the field when it
            // finds a match, so a failed detection leaves a defined not-installed state.
            crPreferenceVersion = CRPreferenceVersion.Null;
            DetectVersion();
        }

        /// <summary>
        /// Dispatches to the SpReportDocument factory of the detected package. The public methods
        /// in this class all reach this overload, so the detected version decides which
        /// implementation builds their reports.
        /// </summary>
        internal static SolveVanReportDocument GetDocument(ReportCRFull_Row selectedReport, Langue idLang, ReportContext context, ReportFilter reportFilter)
        {
            Log.WriteLog(LogEventType.Session, $"Creation of document version {crPreferenceVersion}, of report {selectedReport.REP_NAM}");
            switch (crPreferenceVersion)
            {
                case CRPreferenceVersion.Cr0:
                    return Cr0.SpReportDocument.GetDocument(selectedReport, idLang, context, reportFilter);
                case CRPreferenceVersion.Cr1:
                    return Cr1.SpReportDocument.GetDocument(selectedReport, idLang, context, reportFilter);
                case CRPreferenceVersion.Cr2:
                    return Cr2.SpReportDocument.GetDocument(selectedReport, idLang, context, reportFilter);
                default:
                    throw new CrNotInstalledException();
            }
        }

        /// <summary>
        /// Same dispatch as GetDocument, but it returns a bare document from the package, with no
        /// report row, language or filter applied.
        /// </summary>
        internal static ICrystalReportDocument GetCrystalReportDocument()
        {
            Log.WriteLog(LogEventType.Session, $"Creation of document version {crPreferenceVersion}");
            switch (crPreferenceVersion)
            {
                case CRPreferenceVersion.Cr0:
                    return new Cr0.CrystalReportDocument();
                case CRPreferenceVersion.Cr1:
                    return new Cr1.CrystalReportDocument();
                case CRPreferenceVersion.Cr2:
                    return new Cr2.CrystalReportDocument();
                default:
                    throw new CrNotInstalledException();
            }
        }

        /// <summary>
        /// Unpacks a list-view item's report row, language id and calling context into the main
        /// overload.
        /// </summary>
        internal static SolveVanReportDocument GetDocument(ListViewReportItem lvrItem, ReportFilter reportFilter)
        {
            Log.WriteLog(LogEventType.Session, "Creation of document from a report item");
            return GetDocument(lvrItem.ReportRow, lvrItem.LngId, lvrItem.CallingContext, reportFilter);
        }

        /// <summary>
        /// Probes Cr2, then Cr1, then Cr0, and keeps the first that passes CheckIfAssemblyInMemory.
        /// With both 13.0.4000 and 13.0.2000 registered for the right bitness, Cr2 wins. If none
        /// passes, the field is left as it was.
        /// </summary>
        internal static void DetectVersion()
        {
            Log.WriteLog(LogEventType.Session, "Detection of crystal report available version");
            Log.WriteLog(LogEventType.Session, "Detection from the highest to the lowest version");
            foreach (var crPrefVers in new List<CRPreferenceVersion>() { CRPreferenceVersion.Cr2, CRPreferenceVersion.Cr1, CRPreferenceVersion.Cr0 })
            {
                var verInfo = GetVerInfo(crPrefVers);
                if (CheckIfAssemblyInMemory(verInfo.VersionText))
                {
                    Log.WriteLog(LogEventType.Session, $"Cr Version {verInfo.VersionText} found : managed by version {crPrefVers}");
                    crPreferenceVersion = crPrefVers;
                    Log.WriteLog(LogEventType.Session, "Crystal Reports not installed");
                    return;
                }
            }
        }

        /// <summary>
        /// Gives the detected runtime version and its message level. When nothing was detected it
        /// returns an empty version text with MessageType.None instead of calling GetVerInfo, which
        /// would throw for Null.
        /// </summary>
        public static VersionInfo GetVersionInfo()
        {
            return crPreferenceVersion != CRPreferenceVersion.Null ? GetVerInfo(crPreferenceVersion) : new VersionInfo("", MessageType.None);
        }

        /// <summary>
        /// Only the newest runtime gets MessageType.Info, and the two older ones get Warning. Null
        /// or any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private static VersionInfo GetVerInfo(CRPreferenceVersion preference)
        {
            switch (preference)
            {
                case CRPreferenceVersion.Cr0:
                    return new VersionInfo(CrVersion2, MessageType.Warning);
                case CRPreferenceVersion.Cr1:
                    return new VersionInfo(CrVersion3, MessageType.Warning);
                case CRPreferenceVersion.Cr2:
                    return new VersionInfo(CrVersion4, MessageType.Info);
                default:
                    throw new ArgumentOutOfRangeException("preference");
            }
        }

        /// <summary>
        /// Optional arguments fall back as follows: language to Variables.Langue, printerSettings
        /// to a new PrinterSettings (which targets the default printer in System.Drawing.Printing),
        /// and comments are only set when supplied.
        /// </summary>
        public static void PrintDocument(ReportCRFull_Row row, ReportContext callingContext, Langue? language = null, PrinterSettings printerSettings = null, GetDataPartLabelEventHandler getDataPartLabelEventHandler = null, string reportComments = null, ReportFilter reportFilter = null)
        {
            Log.WriteLog(LogEventType.Session, "Printing of document");

            if (!language.HasValue)
            {
                language = Variables.Langue;
            }

            Log.WriteLog(LogEventType.Session, "Get the document");
            using (var document = GetDocument(row, language.Value, callingContext, reportFilter))
            {
                Log.WriteLog(LogEventType.Session, "Add report comments");
                if (reportComments != null)
                {
                    document.SetReportComments(reportComments);
                }

                Log.WriteLog(LogEventType.Session, "Load data");
                using (var loader = new ReportTableLoader(document, reportFilter, callingContext))
                {
                    // The caller's label handler is attached before Load so it is in place while
                    // loading runs. The finally block detaches it even when Load or printing
                    // throws. Adding or removing a null handler on a C# event does nothing.
                    loader.GetDataNesdetLabelDetails += getDataPartLabelEventHandler;
                    try
                    {
                        {
                            loader.Load();

                            Log.WriteLog(LogEventType.Session, "Print");
                            printerSettings = printerSettings ?? new PrinterSettings();
                            Log.WriteLog(LogEventType.Session, "Printing");
                            Log.WriteLog(LogEventType.Session, "Send to printer");
                            // Page settings are taken from the same PrinterSettings instance, so a
                            // caller-supplied printer uses its own default page setup.
                            document.PrintToPrinter(printerSettings, printerSettings.DefaultPageSettings);
                        }
                    }
                    finally
                    {
                        loader.GetDataNesdetLabelDetails -= getDataPartLabelEventHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Exports as PDF to fileName. The BuiltDocument overload receives fileName through its
        /// mainDirectory parameter and uses it as the full output path.
        /// </summary>
        public static void ExportPdfDocument(ReportFilter reportFilter, ReportCRFull_Row report, ReportContext callingContext, string fileName, Langue? language = null)
        {
            if (!language.HasValue)
            {
                language = Variables.Langue;
            }

            BuiltDocument(reportFilter, report, callingContext, fileName, language.Value, CrExport.Pdf);
        }

        /// <summary>
        /// Builds a CompanyOrder context where IMP_ID carries comId and CPY_ID carries cpyId, then
        /// writes an Excel export. For infoName "C12", the file is mainDirectory combined with
        /// "C12_Unissued_component_analysis"; no extension is added here.
        /// </summary>
        public static void GenerateAnalysisTraceabilityReport(int cpyId, int comId, string mainDirectory, int rptTraceabilityId, string infoName)
        {
            Log.WriteLog(LogEventType.Session, "Generate the traceability analysis report of a companyOrder");
            var reportFilter = new ReportFilter(cpyId, ReportModule.CompanyOrder, FilterDataType.All);
            var selectedReport = ReportCRFull_Factory.GetById(rptTraceabilityId).FirstOrDefault();
            // REP_PAR is overwritten on the fetched row before the document is built from it.
            selectedReport.REP_PAR = "default";
            var reportContext = new ReportContext();
            reportContext.ReportModule = ReportModule.CompanyOrder;
            reportContext.AddParam("IMP_ID", "Identifiant d'impression", ReportParamType.Integer);
            reportContext.GetParam("IMP_ID").Value = comId;
            reportContext.AddParam("CPY_ID", "Identifiant client", ReportParamType.Integer);
            reportContext.GetParam("CPY_ID").Value = cpyId;

            // dir only appears in BuiltDocument's log messages and does not affect the output
            // path.
            string dir = "Rptfiles/report/09_Unissued_component_analysis";
            string reportName = infoName + "_Unissued_component_analysis";

            BuiltDocument(reportFilter, selectedReport, reportContext, mainDirectory, dir, reportName);
        }

        /// <summary>
        /// Same flow as the company-order variant, but in the Subcontracting module: IMP_ID carries
        /// mefId and SPL_ID carries supId. The file name is fixed, so repeated calls with the same
        /// mainDirectory write to the same file.
        /// </summary>
        public static void GenerateSubcontractingTraceabilityReport(int cpyId, int mefId, int supId, string mainDirectory, int rptTraceabilityId)
        {
            Log.WriteLog(LogEventType.Session, "Generate the traceability analysis report of a subcontracting");
            var reportFilter = new ReportFilter(cpyId, ReportModule.Subcontracting, FilterDataType.All);
            var selectedReport = ReportCRFull_Factory.GetById(rptTraceabilityId).FirstOrDefault();
            var reportContext = new ReportContext();
            reportContext.ReportModule = ReportModule.Subcontracting;
            reportContext.AddParam("IMP_ID", "Identifiant d'impression", ReportParamType.Integer);
            reportContext.GetParam("IMP_ID").Value = mefId;
            reportContext.AddParam("SPL_ID", "Identifiant client", ReportParamType.Integer);
            reportContext.GetParam("SPL_ID").Value = supId;
            reportContext.AddParam("CPY_ID", "Identifiant client", ReportParamType.Integer);
            reportContext.GetParam("CPY_ID").Value = cpyId;

            string dir = "Rptfiles/report/09_Unissued_component_analysis";
            string reportName = "Ot_Subcontracting_Unissued_component_analysis";

            BuiltDocument(reportFilter, selectedReport, reportContext, mainDirectory, dir, reportName);
        }

        /// <summary>
        /// Unlike the other traceability methods, this one narrows the data through a filter
        /// criterion rather than context parameters, and its context also carries the current user
        /// id.
        /// </summary>
        public static void GenerateAnalysisTraceabilityNestingReport(ReportModule reportModule, int cpyId, int comId, string mainDirectory, int rptTraceabilityId, string infoName)
        {
            Log.WriteLog(LogEventType.Session, "Generate the traceability analysis report of nesting for a companyOrder");
            // The two statements after this one enable the
            // CompanyOrderWithUnallocatedPurchaseOrderComponent criterion and add comId to its id
            // list. The cast throws InvalidCastException if that entry is not a
            // FilterIdListCriteria.
            var reportFilter = new ReportFilter(cpyId, reportModule, FilterDataType.All);

            ((FilterIdListCriteria)reportFilter.CriteriaList[FilterDataType.CompanyOrderWithUnallocatedPurchaseOrderComponent]).Check = true;
            ((FilterIdListCriteria)reportFilter.CriteriaList[FilterDataType.CompanyOrderWithUnallocatedPurchaseOrderComponent]).Values.Add(comId);

            var selectedReport = ReportCRFull_Factory.GetById(rptTraceabilityId).FirstOrDefault();
            var reportContext = new ReportContext();
            reportContext.ReportModule = reportModule;
            reportContext.UserId = CurrentUser.ID;
            Log.WriteLog(LogEventType.Session, "Open report");

            using (var reportDocument = GetDocument(selectedReport, Variables.Langue, reportContext, reportFilter))
            {
                Log.WriteLog(LogEventType.Session, "Get document");
                if (reportDocument != null)
                {
                    Log.WriteLog(LogEventType.Session, "Load data");

                    using (var loader = new ReportTableLoader(reportDocument, reportFilter, reportContext))
                    {
                        loader.Load();

                        Log.WriteLog(LogEventType.Session, "Export in excel format");
                        Log.WriteLog(LogEventType.Session, "Export To Excel");

                        // File name example: infoName "C12" with Manufacturing gives
                        // "C12_W_Traceability_Nesting.xls", and any other module gives
                        // "C12_O_Traceability_Nesting.xls".
                        reportDocument.ExcelExport(Path.Combine(mainDirectory, infoName + "_" + (reportModule == ReportModule.Manufacturing ? "W" : "O") + "_Traceability_Nesting.xls"), ExcelFormatExport.Excel);
                        Log.WriteLog(LogEventType.Session, "End of generation");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the transmittal report for the current company with TTL_ID set to ttlId and
        /// returns it as a PDF stream. The report id comes from Param.TransmittalReporttId, and
        /// mainDirectory is not used.
        /// </summary>
        public static Stream GenerateTransmittalReport(int ttlId, string mainDirectory)
        {
            Log.WriteLog(LogEventType.Session, "Generate transmittal report");

            ReportFilter reportFilter = new ReportFilter(CurrentCompany.ID, ReportModule.Transmittal, FilterDataType.All);

            var selectedReport = ReportCRFull_Factory.GetById(Param.TransmittalReporttId).FirstOrDefault();
            var reportContext = new ReportContext();
            reportContext.ReportModule = ReportModule.Transmittal;
            reportContext.AddParam("TTL_ID", "Identifiant transmittal", ReportParamType.Integer);
            reportContext.GetParam("TTL_ID").Value = ttlId;
            // Stays null when GetDocument returns null, so in that case the caller gets null
            // rather than an exception.
            Stream result = null;

            Log.WriteLog(LogEventType.Session, "Open report");

            using (var reportDocument = GetDocument(selectedReport, Variables.Langue, reportContext, reportFilter))
            {
                Log.WriteLog(LogEventType.Session, "Get document");
                if (reportDocument != null)
                {
                    Log.WriteLog(LogEventType.Session, "Load data");

                    using (var loader = new ReportTableLoader(reportDocument, reportFilter, reportContext))
                    {
                        loader.Load();


                        Log.WriteLog(LogEventType.Session, "Export in pdf format");
                        Log.WriteLog(LogEventType.Session, "Export To Pdf");

                        result = reportDocument.PdfExportToStream();

                        Log.WriteLog(LogEventType.Session, "End of generation");
                    }

                }

            }

            return result;

        }

        /// <summary>
        /// Shared Excel path for the traceability methods. The document is built in the session
        /// language, filled by the loader, and exported to mainDirectory combined with reportName.
        /// When the document is null, loading and export are skipped without any error.
        /// </summary>
        private static void BuiltDocument(ReportFilter reportFilter, ReportCRFull_Row selectedReport, ReportContext reportContext, string mainDirectory, string dir, string reportName)
        {
            Log.WriteLog(LogEventType.Session, "Impression " + dir + " : open report");

            using (var reportDocument = GetDocument(selectedReport, Variables.Langue, reportContext, reportFilter))
            {
                Log.WriteLog(LogEventType.Session, "Impression " + dir + " : get document");
                if (reportDocument != null)
                {
                    Log.WriteLog(LogEventType.Session, "Impression " + dir + " : load data");

                    using (var loader = new ReportTableLoader(reportDocument, reportFilter, reportContext))
                    {
                        loader.Load();

                        Log.WriteLog(LogEventType.Session, "Impression " + dir + " : export in excel format");
                        Log.WriteLog(LogEventType.Session, "Impression " + dir + " : export to excel");

                        reportDocument.ExcelExport(Path.Combine(mainDirectory, reportName), ExcelFormatExport.Excel);

                        Log.WriteLog(LogEventType.Session, "Impression " + dir + " : end of generation");
                    }

                }
            }
        }
        /// <summary>
        /// Looks the composite name up in the GAC, then checks the found file's bitness against the
        /// process: a 32-bit process needs a 32-bit file and a 64-bit process needs a 64-bit one.
        /// For example, a 64-bit process probing 13.0.4000 builds the name with
        /// processorArchitecture=AMD64.
        /// </summary>
        private static bool CheckIfAssemblyInMemory(string version)
        {
            AssemblyInfo assemblyInfo;
            var assName = string.Format(REPORTSERVERASSEMBLY, version, (Environment.Is64BitProcess ? AMD64 : MSIL));
            Log.WriteLog(LogEventType.Session, "ASM recherché = " + assName);

            if (GacUtil.IsAssemblyInGAC(assName, out assemblyInfo))
            {
                bool? is64 = null;
                try
                {
                    // If the bitness probe throws, is64 stays null and the method falls through to
                    // false, so a file that cannot be inspected counts as a mismatch.
                    is64 = GacUtil.UnmanagedDllIs64Bit(assemblyInfo.currentAssemblyPath);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Session, "Génération Exception" + ex.Message);
                }

                if (!Environment.Is64BitProcess)
                {
                    if (is64.HasValue && !is64.Value)
                    {
                        Log.WriteLog(LogEventType.Session, "Environnment 32 Cr Version found and 32 bit");
                        return true;
                    }
                }
                else
                {
                    if (is64.HasValue && (is64.Value))
                    {
                        Log.WriteLog(LogEventType.Session, " Environnment 64 Cr Version found and 64 bit ");
                        return true;
                    }
                }
                Log.WriteLog(LogEventType.Session, " Bad Cr Version ");
                return false;
            }
            Log.WriteLog(LogEventType.Session, " Non trouvé ");
            return false;
        }

        /// <summary>
        /// Loads the document and writes it in the requested format to the path held in
        /// mainDirectory, which here is a full file name. A format other than Excel, Word or Pdf
        /// still loads the data but writes nothing.
        /// </summary>
        private static void BuiltDocument(ReportFilter reportFilter, ReportCRFull_Row selectedReport, ReportContext reportContext, string mainDirectory, Langue language, CrExport format = CrExport.Pdf)
        {
            using (var reportDocument = GetDocument(selectedReport, language, reportContext, reportFilter))
            {
                using (var loader = new ReportTableLoader(reportDocument, reportFilter, reportContext))
                {
                    loader.Load();

                    switch (format)
                    {
                        case CrExport.Excel:
                            reportDocument.ExcelExport(mainDirectory, ExcelFormatExport.Excel);
                            break;
                        case CrExport.Word:
                            reportDocument.WordExport(mainDirectory);
                            break;
                        case CrExport.Pdf:
                            reportDocument.PdfExport(mainDirectory);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

    }
}
