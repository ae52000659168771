// GlobalResource, the texts of the standard-project node (StdProjectnNode), in no part: written from their uses.
// The filter pieces, the line break and the column name read as their uses show them; the folder labels are
// translation keys, each its own name in words (chosen); the SQL scripts run after a package or shipment line
// with a standard part is copied are shown nowhere: they throw.
using System;

namespace ElnoRa.Data.Alridex
{
    internal static class GlobalResource
    {
        /// <summary>The operator between a column and its quoted value in a row filter ("DWG_NAM LIKE 'X'").</summary>
        public const string Like_Operator = " LIKE '";

        /// <summary>The quote that closes the filter's value.</summary>
        public const string QuoteFinalSql = "'";

        /// <summary>The line break between a message and the code it names.</summary>
        public static readonly string C_RC = Environment.NewLine;

        /// <summary>The column that keys unnamed drawings and the assemblies under them (the drawing's or project's name).</summary>
        public const string DWG_DEM = "DWG_DEM";

        /// <summary>The label of the packages folder.</summary>
        public const string PackageFolder = "Packages";

        /// <summary>The label of the shipments folder.</summary>
        public const string ShipmentFolder = "Shipments";

        public static string Msg_VarAssociatePkg => throw Unshown(nameof(Msg_VarAssociatePkg));

        public static string Msg_VarAssociateTT => throw Unshown(nameof(Msg_VarAssociateTT));

        public static string DelAndVarTT => throw Unshown(nameof(DelAndVarTT));

        public static string Msg_SetVarTT => throw Unshown(nameof(Msg_SetVarTT));

        /// <summary>{0} the part id (negated), {1} the project name, {2} the company id, {3} the part name.</summary>
        public static string Msg_ForComparePkgIntoPlan => throw Unshown(nameof(Msg_ForComparePkgIntoPlan));

        /// <summary>{0} the part id (negated), {1} the project name, {2} the company id, {3} the part name.</summary>
        public static string Msg_ForCompareModIntoPlan => throw Unshown(nameof(Msg_ForCompareModIntoPlan));

        private static Exception Unshown(string name)
        {
            return new NotSupportedException("GlobalResource." + name + ": the SQL script did not come with the commit");
        }
    }
}
