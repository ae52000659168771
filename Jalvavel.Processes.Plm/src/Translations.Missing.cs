using ValvoNia.Base;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// The message texts of the other version's Translations class, which no part holds; written from its only caller
    /// (AssemblyAction/Actions/UpdateDimensionsAssemblyAction). GetText looks a text up in the dictionary and, as gettext
    /// does, hands the text back when it has no translation. The named texts did not come with the commit: each one is
    /// its name used as a key word, which the callers (or the property itself) look up with Traduction.TradWord.
    /// </summary>
    internal static class Translations
    {
        internal static string GetText(string text) => Traduction.TradWord(text, text);

        internal const string NO_EDITION_MANAGER = "NO_EDITION_MANAGER";

        internal const string OPEN_FIRST_MESSAGE_OPEN3D_VIEW = "OPEN_FIRST_MESSAGE_OPEN3D_VIEW";

        internal static string ASSEMBLY_ACTION_UPDATE_DIMENSION_ACTION_FAILED => Traduction.TradWord("ASSEMBLY_ACTION_UPDATE_DIMENSION_ACTION_FAILED");
    }
}
