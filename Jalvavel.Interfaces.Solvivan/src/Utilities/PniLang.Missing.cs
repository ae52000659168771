// Written (in no part): the texts and file-name patterns that the stock export (StockExport) reads. Its messages and link name go
// through the translation table under their own names (chosen: nothing shows their keys). The files it writes into the chosen
// folder (options.FilePath, a folder the options screen picks) are named as its comment shows, "<folder>/<projects->date.csv":
// NameExiledFile is the folder part the project names follow, NameFileExported the folder and the date alone; the date format
// is chosen (nothing shows it; it keeps the name free of separators).
using System.IO;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Solvivan
{
    internal static class PniLang
    {
        public static string DescName => Traduction.TradWord(nameof(DescName));

        public static string MsgInstSuccess => Traduction.TradWord(nameof(MsgInstSuccess));

        public static string MsgErrorStatusCode => Traduction.TradWord(nameof(MsgErrorStatusCode));

        public static string DateFormat => "yyyyMMdd-HHmmss";

        public static string NameExiledFile => "{0}" + Path.DirectorySeparatorChar;

        public static string NameFileExported => NameExiledFile + "{1}.csv";
    }
}
