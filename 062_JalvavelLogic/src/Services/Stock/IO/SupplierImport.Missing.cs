using System;

namespace Jalvavel.Logic.Services.Stock.IO
{
    internal static partial class SupplierImport
    {
        /// <summary>
        /// The texts of the supplier import's errors; the resource did not come with the commit: reading a text throws.
        /// </summary>
        private static class Resource
        {
            internal static string AssignedValueIsWrong => throw new NotSupportedException("Resource.AssignedValueIsWrong: its text did not come with the commit");
            internal static string Begin_fileContentIsNull => throw new NotSupportedException("Resource.Begin_fileContentIsNull: its text did not come with the commit");
            internal static string Begin_fileNameIsNullOrEmpty => throw new NotSupportedException("Resource.Begin_fileNameIsNullOrEmpty: its text did not come with the commit");
            internal static string Begin_supplierImportOptionsIsNull => throw new NotSupportedException("Resource.Begin_supplierImportOptionsIsNull: its text did not come with the commit");
            internal static string ExcelDataTitle => throw new NotSupportedException("Resource.ExcelDataTitle: its text did not come with the commit");
            internal static string ExcelParser_InvalidColumnCount => throw new NotSupportedException("Resource.ExcelParser_InvalidColumnCount: its text did not come with the commit");
            internal static string ExcelParser_InvalidRowData => throw new NotSupportedException("Resource.ExcelParser_InvalidRowData: its text did not come with the commit");
            internal static string ExcelParser_NonContinuousSupplierData => throw new NotSupportedException("Resource.ExcelParser_NonContinuousSupplierData: its text did not come with the commit");
            internal static string ForSupplierImportOnly => throw new NotSupportedException("Resource.ForSupplierImportOnly: its text did not come with the commit");
            internal static string Format => throw new NotSupportedException("Resource.Format: its text did not come with the commit");
            internal static string XIsInvalid => throw new NotSupportedException("Resource.XIsInvalid: its text did not come with the commit");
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
