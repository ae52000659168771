// The export-path settings keys of the report screens, which no part holds: written from their caller
// (FormSelectExportPathManager), which writes the three remembered folders back under the keys it reads them from.
using System;

namespace Jalvavel.Edition
{
    internal static class ApplicationOptions
    {
        internal static class ReportExportPath
        {
            internal const string DefaultPathItemName = "ReportDefaultExportPathName";
            internal const string DevExportPath = "ReportDevExportPathName";
            internal const string DevExportPath1 = "ReportDevExportPathName1";

            /// <summary>The key prefix of a report's own export folder (followed by the report id).</summary>
            internal static string ExportPath => throw new NotImplementedException("ApplicationOptions.ReportExportPath.ExportPath: no piece shows the per-report folder key");

            /// <summary>The report column that flags a partial dynamic export folder.</summary>
            internal static string ExportPartialDynamicDir => throw new NotImplementedException("ApplicationOptions.ReportExportPath.ExportPartialDynamicDir: no piece shows the report column");

            /// <summary>The report column that names a dynamic export folder.</summary>
            internal static string ExportDynamicDirName => throw new NotImplementedException("ApplicationOptions.ReportExportPath.ExportDynamicDirName: no piece shows the report column");
        }
    }
}
