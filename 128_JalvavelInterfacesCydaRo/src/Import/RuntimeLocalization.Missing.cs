using System;

// Written from its callers (Import's messages); no piece holds it.
namespace Jalvavel.Interfaces.CydaRo
{
    /// <summary>
    /// The texts of Import's message boxes; they did not come with the commit: reading one throws.
    /// </summary>
    internal static class RuntimeLocalization
    {
        public static string ImportIncomplete => throw new NotSupportedException("RuntimeLocalization.ImportIncomplete: its text did not come with the commit");
        public static string Information => throw new NotSupportedException("RuntimeLocalization.Information: its text did not come with the commit");
        public static string CsvNoFileToImport => throw new NotSupportedException("RuntimeLocalization.CsvNoFileToImport: its text did not come with the commit");
        public static string CsvImport => throw new NotSupportedException("RuntimeLocalization.CsvImport: its text did not come with the commit");
    }
}
