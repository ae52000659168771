// Factories and column names of another version that the multi-part editor (FormPartMultiModifManager) and its hole
// references (PartHoleRef) read; no part holds them. Each name is its own column name unless a comment says otherwise (chosen).
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm
{
    internal static class TableFactory
    {
        // The table under which a grid column's header is looked up. None is given: the column's own name is then its
        // translation key (ElnoRa's SetColumn does so for an empty table) (chosen).
        public static string ToTradKey(string columnName)
        {
            return string.Empty;
        }
    }

    internal static class Part_Pce_Factory
    {
        public const string sPCE_COD = "PCE_COD";
    }

    internal static class Keyass_Factory
    {
        public const string sKPCE_POS = "KPCE_POS";
        public const string sKPCE_VAR = "KPCE_VAR";
    }

    internal static class BRH_Factory
    {
        public const string sBRH_NAM = "BRH_NAM";
        // The value member of the part-type combo column, whose items are TradComboListItems: their value (chosen).
        public const string sBRH_ID = TradComboListItem.ValueConstant;
    }

    internal static class TableExtensions
    {
        // The hole-reference size and face columns of a part's hole-reference rows.
        public const string PER_REF_FIELD = "PER_REF";
        public const string PER_PLANE_FIELD = "PER_PLANE";
    }
}
