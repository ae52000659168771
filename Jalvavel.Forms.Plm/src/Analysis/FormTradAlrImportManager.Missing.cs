// Written from its callers: the names the alarm translation-import dialog (FormTradAlrImportManager) reads that no part holds.
namespace Jalvavel.Forms.Plm.Analysis
{
    internal static class Const
    {
        // The language list's "all" entry: its value ends the file filter, as each language's key does.
        // TradAlrImporter looks for files named <base name>.<language key>, so "*" (all extensions) is chosen.
        internal const string CstArb_TblTranslation_All = "*";

        // The file filter before the chosen entry's value: any base name, then the language key as extension (chosen).
        internal const string CstExcl_ExclFilters = "*.";
    }
}

namespace Jalvavel
{
    internal static class SpConstraints
    {
        internal static class Custom
        {
            // The configuration attribute that keeps the dialog's import folder (chosen).
            internal const string FNCFilesImportFolderAtt = "FNCFilesImportFolder";
        }
    }
}
