// Members of another version that the base nesting manager calls on rows and tables of this tree, written from its callers:
// a value set into a row by column name (FormNesting.PniImport: real work), the row of another table a stock row extends
// (FormNestingManager_1) and the description of the fabrication job table its load prompt shows (FormNestingManager.Open);
// no piece shows the last two, so they throw.
using System;
using System.Data;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class NestingOtherVersionExtensions
    {
        public static void SetValue(this DataRow row, object value, string columnName) => row[columnName] = value ?? DBNull.Value;

        public static object GetExtendedRow(this DataRow row, Type tableType) => throw new NotImplementedException("GetExtendedRow: another version's routine; no piece shows it");

        public static object DescribeTable(this Fabjob_Table table) => throw new NotImplementedException("Fabjob_Table.DescribeTable: another version's routine; no piece shows it");
    }
}
