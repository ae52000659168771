using System.Data.Common;

namespace NormeLin
{
    /// <summary>
    /// The loading calls in the form the NormeLin.Plm factories write them, with the adapter or the table as an
    /// out argument; each hands on to the ref form of ConnectionFlavorBase (the table or adapter starting empty,
    /// as the ref callers start theirs).
    /// </summary>
    public static class ConnectionFlavorBaseOutExtensions
    {
        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, string commandText, out SP_DataTable dt)
        {
            dt = null;
            return connection.GetSPTableEtDataAdapter(commandText, ref dt);
        }

        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, string commandText, out SP_DataTable dt, bool bSchema, bool bAffecteColonne)
        {
            dt = null;
            return connection.GetSPTableEtDataAdapter(commandText, ref dt, bSchema, bAffecteColonne);
        }

        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, DbCommand command, out SP_DataTable dt)
        {
            dt = null;
            return connection.GetSPTableEtDataAdapter(command, ref dt);
        }

        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, DbCommand command, out SP_DataTable dt, bool bSchema)
        {
            dt = null;
            return connection.GetSPTableEtDataAdapter(command, ref dt, bSchema);
        }

        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, DbCommand command, out SP_DataTable dt, bool bSchema, bool bAffecteColonne)
        {
            dt = null;
            return connection.GetSPTableEtDataAdapter(command, ref dt, bSchema, bAffecteColonne);
        }

        // The form Part_Factory.drPartForSelectPhase writes: the command is built from the text and handed back with the filled table.
        public static DbDataAdapter GetSPTableEtDataAdapter(this ConnectionFlavorBase connection, out DbCommand command, out System.Data.DataTable dt, string commandText)
        {
            command = connection.GetCommand(commandText);
            SP_DataTable table = null;
            DbDataAdapter adapter = connection.GetSPTableEtDataAdapter(command, ref table);
            dt = table;
            return adapter;
        }

        public static SP_DataTable GetSPAll(this ConnectionFlavorBase connection, string sNomTable, out DbDataAdapter da)
        {
            da = null;
            return connection.GetSPAll(sNomTable, ref da);
        }

        public static SP_DataTable GetSPAll(this ConnectionFlavorBase connection, string sNomTable, out DbDataAdapter da, string orderBy)
        {
            da = null;
            return connection.GetSPAll(sNomTable, ref da, orderBy);
        }

        public static SP_DataTable GetSPById(this ConnectionFlavorBase connection, string sNomTable, string sChampId, int iId, out DbDataAdapter da, string orderBy = "")
        {
            da = null;
            return connection.GetSPById(sNomTable, sChampId, iId, ref da, orderBy);
        }

        public static SP_DataTable GetEmptyDataTable(this ConnectionFlavorBase connection, string sNomTable, out DbDataAdapter da)
        {
            da = null;
            return connection.GetEmptyDataTable(sNomTable, ref da);
        }

        public static SP_DataTable GetSP(this ConnectionFlavorBase connection, out DbDataAdapter dbDa, string query, params object[] tableParam)
        {
            dbDa = null;
            return connection.GetSP(ref dbDa, query, tableParam);
        }

        public static SP_DataTable GetSPByIds(this ConnectionMsSqlBase connection, string sNomTable, string sChampId, System.Collections.Generic.HashSet<int> ids, out DbDataAdapter da, string orderBy = "")
        {
            da = null;
            return connection.GetSPByIds(sNomTable, sChampId, ids, ref da, orderBy);
        }
    }
}
