/*
 * Builds the per-company schema name, "BranoLia_" plus the database name without "_Plm" plus the
 * company ID, used by the correspo queries and table.
 */
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public static class BranoLiaConstante
    {
        internal static string ServerBranoLiaName
        {
            get
            {
                return "BranoLia_" + Variables.DatabaseName.Replace("_Plm", "") + "_" + CurrentCompany.ID.ToString();
            }
        }
    }
}
