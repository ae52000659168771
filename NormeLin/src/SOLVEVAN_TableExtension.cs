/*
 * Returns true only when the SOLVEVAN_Table and the table from its GetTable are both non-null and
 * hold at least one row.
 */
using Jalvavel.Logic.Objects;

namespace NormeLin
{
    public static class SOLVEVAN_TableExtension
    {
        public static bool HasData(this SOLVEVAN_Table spTable)
        {
            if (spTable != null)
            {
                if (spTable.GetTable() != null)
                {
                    return spTable.GetTable().Rows.Count != 0;
                }
            }
            return false;
        }
    }
}
