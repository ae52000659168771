using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// The query-head builder of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId calls. Its text
    /// did not come with the commit: it throws NotSupportedException when reached.
    /// </summary>
    internal static class SqlMng
    {
        public static string GET_TABLE_NAME(string tables)
        {
            throw new NotSupportedException("SqlMng.GET_TABLE_NAME: its body did not come with the commit");
        }
    }
}
