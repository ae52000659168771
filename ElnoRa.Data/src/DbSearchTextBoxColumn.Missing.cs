// Another version's column-name members of DbSearchTextBoxColumn, which 053's affair screen (FormGestionAffaireManager.AssemblyOnRowsUserAdded) compares its
// grids' columns with; written from those callers. Where the tables this tree holds show the column, the member is that column's own
// name (chosen); the others name columns of both the assembly and the part grid (or of no table here), so they throw.
using System;

namespace ElnoRa.Data
{
    public partial class DbSearchTextBoxColumn
    {
        private static string NotHeld(string name) => throw new NotSupportedException("DbSearchTextBoxColumn." + name + ": another version's column name; no table here shows it");

        /// <summary>The assembly grid's name column (AssemblyView's ASS_NAM, chosen): the one cell a new assembly row may edit.</summary>
        public const string COLUMN_ASSEMBLY = "ASS_NAM";

        /// <summary>The part grid's name column (PartView's PCE_NAM, chosen), where the affair screen puts the current cell.</summary>
        public const string COLUMN_PART = "PCE_NAM";

        public static string COLUMN_QUANTITE => NotHeld(nameof(COLUMN_QUANTITE));
        public static string COLUMN_CLASSEEXECUTION => NotHeld(nameof(COLUMN_CLASSEEXECUTION));
        public static string COLUMN_DEGREPREPARATION => NotHeld(nameof(COLUMN_DEGREPREPARATION));
        public static string COLUMN_NBFOI => NotHeld(nameof(COLUMN_NBFOI));
        public static string COLUMN_NAME => NotHeld(nameof(COLUMN_NAME));
        public static string COLUMN_NUANCEACIER => NotHeld(nameof(COLUMN_NUANCEACIER));
        public static string COLUMN_MAJORATION => NotHeld(nameof(COLUMN_MAJORATION));
        public static string COLUMN_PRODUCT => NotHeld(nameof(COLUMN_PRODUCT));
        public static string colquantite => NotHeld(nameof(colquantite));
    }
}
