using System.IO;

namespace Jalvavel.Interfaces.Cymerel.Import
{
    /// <summary>
    /// The ElleTra feedback import's file names: the three-letter prefixes that pick the record type of a file, the
    /// contact prefix of a supplier's address, and the suffixes a file is renamed with once imported. The class did not
    /// come with the commit: the prefixes follow from the importers they select (ImportCLI, ImportFOR, ImportFIL) and from
    /// ClRecFOR's address contact ("FOR-" + code); the result suffixes and the extension are chosen from their names and
    /// the import's file filter (*.fdb).
    /// </summary>
    internal static class Constants
    {
        public const string ProjectPrefix = "CLI";
        public const string SampleReportPrefix = "FOR";
        public const string FileSummaryPrefix = "FIL";
        public const string FOR = "FOR-";
        public const string HadOkSuffix = "_OK";
        public const string HadErrorsSuffix = "_ERR";
        public const string Suffix = ".fdb";
        public static readonly string PathSep = Path.DirectorySeparatorChar.ToString();
    }
}
