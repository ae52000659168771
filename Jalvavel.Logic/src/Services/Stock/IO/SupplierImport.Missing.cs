using System;

namespace Jalvavel.Logic.Services.Stock.IO
{
    internal static partial class SupplierImport
    {
        /// <summary>
        /// The texts of the supplier import's errors; the resource did not come with the commit: each its own name in words
        /// (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class Resource
        {
            internal static string AssignedValueIsWrong => "Wrong value";
            internal static string Begin_fileContentIsNull => "The file's content is null";
            internal static string Begin_fileNameIsNullOrEmpty => "The file name is null or empty";
            internal static string Begin_supplierImportOptionsIsNull => "The supplier import options are null";
            internal static string ExcelDataTitle => "Excel data";
            // {0} the row's column count, {2} the count expected, {4} the row, {1} and {3} new lines
            internal static string ExcelParser_InvalidColumnCount => "{0} columns in the row:{1}{2} expected{3}in row {4}";
            // {0} the row's value count, {1} a new line, {2} the count expected
            internal static string ExcelParser_InvalidRowData => "{0} values in the row:{1}{2} expected";
            internal static string ExcelParser_NonContinuousSupplierData => "Row {0}: the supplier's data do not follow on";
            // the file's extension follows
            internal static string ForSupplierImportOnly => "For the supplier import only, not for the extension ";
            internal static string Format => "Format";
            internal static string XIsInvalid => "{0} in column {1} is invalid";
        }

        /// <summary>
        /// Hands the resource's text on unchanged (the texts did not come; what the flag changes is not shown).
        /// </summary>
        private static class Localizer
        {
            internal static string GetResource(string resource, bool flag = false) => resource;
        }

        /// <summary>
        /// Hands the resource's text on unchanged (the texts did not come).
        /// </summary>
        private static class ResourceHelper
        {
            internal static string GetResourceString(string resource) => resource;
        }
    }
}
