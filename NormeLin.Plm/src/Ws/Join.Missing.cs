using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// The INNER JOIN clause builder of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId calls.
    /// Its text did not come with the commit: each form throws NotSupportedException when reached.
    /// </summary>
    internal static class Join
    {
        public static string INNER_JOIN(string table, string column, string joinedTable, string joinedColumn)
        {
            throw new NotSupportedException("Join.INNER_JOIN: its body did not come with the commit");
        }

        public static string INNER_JOIN(string table, string column, string joinedTable)
        {
            throw new NotSupportedException("Join.INNER_JOIN: its body did not come with the commit");
        }
    }
}
