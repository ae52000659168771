// Written from its callers (Import's messages); no piece holds it.
namespace Jalvavel.Interfaces.CydaRo
{
    /// <summary>
    /// The texts of Import's message boxes; they did not come with the commit: each its own name in words (chosen).
    /// </summary>
    internal static class RuntimeLocalization
    {
        public static string ImportIncomplete => "The import is incomplete. Keep the result file?";
        public static string Information => "Information";
        public static string CsvNoFileToImport => "No CSV file to import";
        public static string CsvImport => "CSV import";
    }
}
