using System;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    // Pieces of another version that this folder's correspondence screens name and that no part holds.

    /// <summary>
    /// What the grade screen's designer code (FormCorrespondanceNuance) reads its grid font and its title through.
    /// </summary>
    internal static class Global
    {
        // The font family of the screens (108's Variables.FamilyDefaultFont).
        internal static string FONT_CONTROL => Variables.FamilyDefaultFont;

        internal static string traduction(string text) => Traduction.TradWord(text);
    }

    /// <summary>
    /// The grade screen's title; its text did not come with the commit (empty, as a screen's text that did not come).
    /// </summary>
    internal static class Libele
    {
        internal const string SelectProfilCorrespondanceTitle = "";
    }

    /// <summary>
    /// The table and column names the profile screen (FormCorrespondanceProfilManager) builds its id column and its profile
    /// search column from; nothing in the tree shows their values: each throws NotSupportedException when reached.
    /// </summary>
    internal static class CalqueTablePrmLocal
    {
        internal static string TABLENAME => throw new NotSupportedException("CalqueTablePrmLocal.TABLENAME: its value did not come with the commit");
        internal static string COLUMN_PRF_ID => throw new NotSupportedException("CalqueTablePrmLocal.COLUMN_PRF_ID: its value did not come with the commit");
        internal static string COLUMN_PRF_ID2 => throw new NotSupportedException("CalqueTablePrmLocal.COLUMN_PRF_ID2: its value did not come with the commit");
        internal static string COLUMN_PRF_ID2_DESC => throw new NotSupportedException("CalqueTablePrmLocal.COLUMN_PRF_ID2_DESC: its value did not come with the commit");
    }

    /// <summary>
    /// The record whose member names (nameof) the grade screen (FormCorrespondanceNuanceManager) gives its material search
    /// column as key, display, table and query names.
    /// </summary>
    internal sealed class DIPS_PureMechanicalPart
    {
        public string Group { get; set; }
        public string Index { get; set; }
        public string Description { get; set; }
        public string SER_SERVICE { get; set; }
    }
}
