/*
 * Loads and saves GRP_WSTOOLS_REMOVED rows through ConnexionManager.PlmMain. Each query fills an
 * SP_DataTable and wraps it in a GrpWstoolRemoved_Table. The adapter it produces is kept in a
 * shared static field, and Save writes changes back through that adapter. The filtered queries
 * join WS so that rows come back sorted by workstation name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.GrpWstoolRemoved
{
    public static class GrpWstoolRemoved_Factory
    {
        /// <summary>
        /// Each GetAll, GetByCpyId or GetByWsId call replaces this adapter. Save then uses
        /// whichever adapter was fetched last, so a table should be saved before another query
        /// runs.
        /// </summary>
        private static DbDataAdapter dtAdt;

        public static GrpWstoolRemoved_Table GetAll()
        {
            return new GrpWstoolRemoved_Table(ConnexionManager.PlmMain.GetSPAll("GRP_WSTOOLS_REMOVED", ref dtAdt));
        }
        public static GrpWstoolRemoved_Table GetByCpyId(int cpyId, bool onlyUsedWs = false)
        {
            string sql = "";
            sql += "/* GrpWstoolRemoved_Factory.GetByCpyId */" + Environment.NewLine;
            sql += "select * from GRP_WSTOOLS_REMOVED g" + Environment.NewLine;
            sql += "inner join WS w on w.WS_ID = g.WS_ID" + Environment.NewLine;
            // The inner join keeps only rows whose WS_ID has at least one WSTOOL row. A row
            // repeats once for each matching WSTOOL row.
            if (onlyUsedWs)
                sql += "inner join WSTOOL t on t.WS_ID = g.WS_ID" + Environment.NewLine;
            // Rows with a null CPY_ID match every company, so shared rows come back alongside that
            // company's own rows.
            sql += "where g.CPY_ID = ?cpyId or g.CPY_ID is null" + Environment.NewLine;

            sql += "order by w.WS_NAME";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "?cpyId", DbType.Int32, cpyId);
            SP_DataTable dt = null;
            dtAdt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new GrpWstoolRemoved_Table(dt);
        }
        public static GrpWstoolRemoved_Table GetByWsId(int wsId)
        {
            string sql = "";
            sql += "/* GrpWstoolRemoved_Factory.GetByWsId */" + Environment.NewLine;
            sql += "select * from GRP_WSTOOLS_REMOVED g" + Environment.NewLine;
            sql += "inner join WS w on w.WS_ID = g.WS_ID" + Environment.NewLine;
            sql += "where g.WS_ID = ?wsId" + Environment.NewLine;

            sql += "order by w.WS_NAME";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "?wsId", DbType.Int32, wsId);
            SP_DataTable dt = null;
            dtAdt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new GrpWstoolRemoved_Table(dt);
        }
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("GRP_WSTOOLS_REMOVED");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("GRP_WSTOOLS_REMOVED");
        }
        /// <summary>
        /// Relies on dtAdt from the last query, so it must follow the fetch that produced this
        /// table.
        /// </summary>
        public static void Save(GrpWstoolRemoved_Table tblGrpWstoolRemoved)
        {
            ConnexionManager.PlmMain.SaveTable(dtAdt, tblGrpWstoolRemoved);
        }
    }
}
