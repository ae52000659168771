using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using NormeLin.Base;


namespace Jalvavel.Edition
{
    /// <summary>
    /// Select what type of parameter to display.
    /// </summary>
    public enum ReportParamType
    {
        String,
        Integer,
        Float,
        Date,

        /// <summary>
        /// System.Object beyond the value
        /// </summary>
        Object,

        /// <summary>
        /// List de KeyValuePair of string, string.
        /// </summary>
        Filter,

        /// <summary>
        /// List of Integer
        /// </summary>
        IntegerList,
    }

    namespace Enum
    {
        /// <summary>
        /// Values 1 and 2 are whole-page fit modes. The rest equal their percentage, so the
        /// smallest, 25, never collides with a fit mode.
        /// </summary>
        internal enum ZoomValue
        {
            Zoom_LargeurDeLaPage = 1,
            Zoom_TouteLaPage = 2,
            Zoom_25 = 25,
            Zoom_50 = 50,
            Zoom_75 = 75,
            Zoom_100 = 100,
            Zoom_150 = 150,
            Zoom_200 = 200,
            Zoom_300 = 300,
        }

        /// <summary>
        /// Numbering starts at 1, so a default (zero) value matches no export action.
        /// </summary>
        internal enum CrExport
        {
            /// <summary>
            /// Print shares this enum with the file formats, so a caller switching on it must
            /// handle output to a printer as well as to disk.
            /// </summary>
            Print = 1,
            Excel = 2,
            Pdf = 3,
            Word = 4
        }

    }

    /// <summary>
    /// Delegate for the reports from Stock List code.
    /// To generate a production get on the report stock label all evaluated label from a stock list.
    /// </summary>
    /// <param name="args">Selection parameters of the production order.</param>
    public delegate void GenerateReportStockLabelsEventHandler(string guid, object args);

    /// <summary>
    /// Delegate for the reports from Parts monitor code.
    /// To generate a production get on the report stock label all evaluated label from a stock list.
    /// </summary>
    public delegate void GenerateReportBarcodeEventHandler(
        string guid,
        string keyFieldName,
        string key,
        object objKey = null,
        string extraParams = null
    );

    /// <summary>
    /// Delegate for the reports from Analysis Traceability code
    /// To generate the traceability report on an analysis.
    /// </summary>
    /// <param name="e">Parameters GenerateReportAnalysisTraceabilityEventArgs</param>
    public delegate void GenerateReportAnalysisTraceabilityEventHandler(
        GenerateReportAnalysisTraceabilityEventArgs e);

    /// <summary>
    /// Delegate for the reports from Factory progress code.
    /// To generate a factory progress reports.
    /// </summary>
    /// <param name="guid">Session guid</param>
    /// <param name="data">Data source to diplays in the report</param>
    public delegate void GenerateReportProdProgressEventHandler(string guid, DataMonitor data);

    /// <summary>
    /// Delegate for the reports from Docs code.
    /// To generate a documents reports.
    /// </summary>
    /// <param name="guid">Session guid</param>
    /// <param name="data">Data source to diplays in the report</param>
    public delegate void GenerateReportDocEventHandler(string guid, DataMonitor data);

    /// <summary>
    /// Delegate for the reports from LabelPartsUser code.
    /// To generate a part labels dedicated to the user.
    /// </summary>
    /// <param name="e">Parameters GenerateReportPartLabelEventArgs</param>
    public delegate void GenerateReportPartLabelEventHandler(GenerateReportPartLabelEventArgs e);

    /// <summary>
    /// Delegate for the reports from ProductionToolings code.
    /// To generate a production toolings reports.
    /// </summary>
    /// <param name="guid">Session guid</param>
    /// <param name="reqProject">Selected project </param>
    /// <param name="wsInfo">The request from WS indormations generating</param>
    public delegate void GenerateReportProductionToolingEventHandler(
        string guid,
        string reqProject,
        bool wsInfo
    );

    /// <summary>
    /// Delegate for the reports from PartMonitor code.
    /// To generate a part monitor with sellected lines reports.
    /// </summary>
    /// <param name="e">Parameters GenerateReportPartMonitorEventArgs</param>
    public delegate void GenerateReportPartMonitorEventHandler(GenerateReportPartMonitorEventArgs e);

    /// <summary>
    /// Delegate for the reports from Mef code.
    /// To generate a Matérial Efficiency reports.
    /// </summary>
    /// <param name="e">Parameters GenerateReportMefEventArgs</param>
    public delegate void GenerateReportMefEventHandler(GenerateReportMefEventArgs e);

    /// <summary>
    /// Delegate for the reports from PreviewPlate code.
    /// To generate a nesting preview plate reports.
    /// </summary>
    /// <param name="guid">Session guid</param>
    /// <param name="nesId">Id of the selected nesting</param>
    /// <param name="mefId">Id of the mef</param>
    public delegate void GenerateReportPreviewPlateEventHandler(string guid, int nesId, int mefId);

    /// <summary>
    /// Delegate for the reports from OffcutUser code.
    /// To generate a nesting report about offcut.
    /// </summary>
    /// <param name="guid">Session guid</param>
    public delegate void GenerateReportPlateOffcutEventHandler(string guid);

    /// <summary>
    /// Delegate for the reports with the user filter.
    /// To generate a external report with the user filter.
    /// </summary>
    /// <param name="guid">Session guid</param>
    /// <param name="filterValues">Report User Filter values</param>
    public delegate void GenerateReportFilterUserEventHandler(string guid,
        List<System.Collections.Generic.KeyValuePair<string, string>> filterValues);

    /// <summary>
    /// Delegate for the reports with the report filter.
    /// </summary>
    /// <param name="reportFilterEventArgs">Report Filter event parameters</param>
    public delegate void GenerateReportFilterEventHandler(GenerateReportFilterEventArgs reportFilterEventArgs);

    /// <summary>
    /// Selects how part-monitor data is chosen: from selected parts or from a project filter.
    /// </summary>
    public enum DataPartMonitorType
    {
        SelectPart,
        ProjectFilter,
        // Other-version kind 082's GenerateReportDoc reads (the whole monitor, no filter); own value (chosen).
        Global,
    }

    public delegate void GetDataPartLabelEventHandler(object sender, GetDataPartLabelEventArgs e);

    /// <summary>
    /// Occurs when the capture Manager is required
    /// </summary>
    /// <param name="e">Parameters</param>
    public delegate void CaptureManagerRequiredEventHandler(CaptureManagerRequiredEventArgs e);


    /// <summary>
    /// Excel and ExcelRecord both write a workbook. The two CSV members differ only in the field
    /// separator.
    /// </summary>
    public enum ExcelFormatExport
    {
        /// <summary>
        /// To excel sheet
        /// </summary>
        Excel,

        /// <summary>
        /// To excel record
        /// </summary>
        ExcelRecord,

        /// <summary>
        /// To CSV Comma Separated Value
        /// </summary>
        CSV_Comma,

        /// <summary>
        /// To CSV Semicolon Separated Value
        /// </summary>
        CSV_Semicolon,
    }

    /// <summary>
    /// Folder names for standard and customised report files. Renaming either changes where both
    /// kinds of report are looked up.
    /// </summary>
    internal static class Const
    {
        internal const string StandardReportFolder = "rpt";
        internal const string CustomReportFolder = "rpt_cust";
    }

    /// <summary>
    /// Contract of a crystal report doc instance.
    /// </summary>
    public interface ICrystalReportDocument
      : IDisposable
    {
        /// <summary>
        /// Filter applied when the document is opened or refreshed.
        /// </summary>
        ReportFilter ReportFilter { get; set; }
        ValvoNia.Base.Enums.Langue LngId { get; set; }

        /// <summary>
        /// Lets callers check for disposal before reusing the instance, since Dispose does not
        /// remove it from its holders.
        /// </summary>
        bool IsDisposed { get; }
        void CloseDocument();
        void ApplyComments(string comments);
        /// <summary>
        /// The row, language, context and comments are supplied together, so one call fully sets up
        /// a document.
        /// </summary>
        void OpenDocument(ReportCRFull_Row reportRow, ValvoNia.Base.Enums.Langue lngId, ReportContext callingContext, string reportComments);
        /// <summary>
        /// When forceReportParam is true, report parameters are reapplied even if they were already
        /// set.
        /// </summary>
        void RefreshDocument(bool forceReportParam = false);
    }

    /// <summary>
    /// Contract of a abstract crystal report document instance.
    /// </summary>
    public interface SolveVanReportDocument
      : IDisposable
    {
        /// <summary>
        /// The target path must be writable. The chosen ExcelFormatExport decides between a
        /// workbook and a comma- or semicolon-separated text file.
        /// </summary>
        void ExcelExport(string diskFileName, ExcelFormatExport excelFormatExport);
        void WordExport(string diskFileName);
        void PdfExport(string diskFileName);
        /// <summary>
        /// Returns the PDF in memory. The caller owns the stream and must dispose it.
        /// </summary>
        Stream PdfExportToStream();
        void PrintToPrinter(System.Drawing.Printing.PrinterSettings printerSettings, System.Drawing.Printing.PageSettings pageSettings);
        void SetReportComments(string comment);
        /// <summary>
        /// Binds the session whose temporary filter data the report reads. Pair with CleanTempData
        /// on the same Guid to release that data.
        /// </summary>
        void SetFilterSession(Guid sessionGuid, ReportContext callingContext);
        void CleanTempData(Guid sessionGuid);
        /// <summary>
        /// Sub-reports are searched too unless subReportChecking is false.
        /// </summary>
        bool ContainTable(string tableName, bool subReportChecking = true);

        /// <summary>
        /// Pass the specified <paramref name="sessionGuid"/> to the 'p_UserFilterGuid' parameter. <br />
        /// required to support filter selection on import wizard.
        /// </summary>
        /// <param name="sessionGuid"></param>
        void SetReportUserFilterGuidParameter(Guid sessionGuid);
    }

    /// <summary>
    /// Occured when the report context is required.
    /// </summary>
    /// <param name="e">Report Context event parameters</param>
    public delegate void ReportContextRequiredEventHandler(ReportContextRequiredEventArgs e);





}
