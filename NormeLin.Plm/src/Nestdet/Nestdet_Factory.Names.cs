using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        // The adapter the queries keep and Save writes back through (Nestdet_Factory.GetProjectContractForCutPartByNedIds); its declaration did not come with the commit.
        internal static DbDataAdapter ffc;

        // Other-version name of the column preparation that runs on the raw table before it is wrapped (its caller's comment).
        private static void ffh(SP_DataTable table) => PrepareEditableColumns(table);
    }
}
