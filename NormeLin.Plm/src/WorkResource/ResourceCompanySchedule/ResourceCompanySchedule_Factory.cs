/*
 * Reads and writes rows of PLM.ResourceCompanySchedule, which pairs a company (CPY_Id) with a
 * resource (RSRC_Id), through ConnexionManager.PlmMain cast to ConnectionFlavorBase. Read methods
 * either name a stored procedure or build SQL text, bind Int32 parameters, and fill an
 * SP_DataTable, which the GetBy methods wrap in a ResourceCompanySchedule_Table. Most reads store
 * their data adapter in the shared static dataAdapter, and Save writes changes back through that
 * adapter. A read must therefore come before Save, and whichever read ran last decides the
 * commands Save uses. The GetDataTable methods return per-company counts of active rows, and
 * QryResourceWithSchedule4Cpy only builds query text.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkResource.Resource;
using System;
using System.Data;
using System.Data.Common;
using Core = ValvoNia;

namespace NormeLin.Plm.WorkResource.ResourceCompanySchedule
{
    public static class ResourceCompanySchedule_Factory
    {
        /// <summary>
        /// One adapter shared by every caller of this static class. GetAll and SetAll replace it
        /// through ref, and each GetBy and GetDataTable method replaces it by assignment. Calling a
        /// GetDataTable method between a GetBy call and Save therefore changes the adapter that
        /// Save uses.
        /// </summary>
        static DbDataAdapter dataAdapter;

        // the table name that its own SQL reads (FROM PLM.ResourceCompanySchedule)
        internal const string table = "PLM.ResourceCompanySchedule";

        public static ResourceCompanySchedule_Table GetAll()
        {
            // Passing dataAdapter by ref lets GetSPAll keep the adapter of the select procedure,
            // so that a later Save goes through it.
            return new ResourceCompanySchedule_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll("PLM.spResourceCompanySchedule_Select", ref dataAdapter));
        }

        public static ResourceCompanySchedule_Table GetByRscId(Int32 RscId)
        {
            try
            {
                // Only CPY_Id and RSRC_Id come from the table. The label, total and twelve month
                // columns are constant NULLs, so the result has those named columns with empty
                // values. Each fragment ends with NewLine, so the pieces do not run together.
                string sqlCm = "SELECT NULL AS Entité, NULL AS [Société]," + System.Environment.NewLine;
                sqlCm += " NULL AS [Total], WCP.CPY_Id, WCP.RSRC_Id," + System.Environment.NewLine;
                sqlCm += " NULL AS JAN, NULL AS FEB, NULL AS MAR, NULL AS APR, NULL AS MAY, NULL AS JUN," + System.Environment.NewLine;
                sqlCm += " NULL AS JUL, NULL AS AUG, NULL AS SEP, NULL AS OCT, NULL AS NOV, NULL AS DEC" + System.Environment.NewLine;
                sqlCm += " FROM PLM.ResourceCompanySchedule AS WCP" + System.Environment.NewLine;
                sqlCm += " WHERE WCP.RSRC_Id = @RscId" + System.Environment.NewLine;

                DbCommand cmd = null;
                ResourceCompanySchedule_Table tbl = null;
                SP_DataTable dt = null;
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@RscId", DbType.Int32, RscId);
                // GetSPTableEtDataAdapter fills dt through ref and returns an adapter built on
                // this command. That adapter replaces the shared one, so a later Save writes
                // through this query.
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                tbl = new ResourceCompanySchedule_Table(dt);
                return tbl;
            }
            catch
            {
                // Any exception while building or running the query ends here, so callers get null
                // rather than an exception and must test for it.
                return null;
            }

        }


        public static ResourceCompanySchedule_Table GetByCpyId(Int32 CpyId)
        {
            try
            {
                // Unlike GetByRscId, this layout has French label, date, line, capacity and
                // priority columns instead of month columns. They are all NULL except CPY_Id and
                // RSRC_Id.
                string sqlCm = "SELECT NULL AS [Tache de travail (entité)], NULL AS [Nom de la société]," + System.Environment.NewLine;
                sqlCm += " NULL AS [Date planifiée], WCP.CPY_Id, WCP.RSRC_Id," + System.Environment.NewLine;
                sqlCm += " NULL AS [Ent. Org.], NULL AS [Ligne distribution], NULL AS [Ligne finition], NULL AS Capacité, NULL AS UM, NULL AS Priorité" + System.Environment.NewLine;
                sqlCm += " FROM PLM.ResourceCompanySchedule AS WCP" + System.Environment.NewLine;
                sqlCm += " WHERE WCP.CPY_Id = @CpyId" + System.Environment.NewLine;

                DbCommand cmd = null;
                ResourceCompanySchedule_Table tbl = null;
                SP_DataTable dt = null;
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@CpyId", DbType.Int32, CpyId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                tbl = new ResourceCompanySchedule_Table(dt);
                return tbl;
            }
            catch
            {
                // As in the other GetBy methods, a failure of any kind yields null.
                return null;
            }

        }

        public static ResourceCompanySchedule_Table GetByScdId(Int32 ScdId)
        {
            try
            {
                string sqlCm = "SELECT NULL AS Entité, NULL AS [Société]," + System.Environment.NewLine;
                sqlCm += "  NULL AS [Total], WCP.CPY_Id, WCP.RSRC_Id" + System.Environment.NewLine;
                sqlCm += "  , NULL AS JAN, NULL AS FEB, NULL AS MAR, NULL AS APR, NULL AS MAY, NULL AS JUN" + System.Environment.NewLine;
                sqlCm += "  , NULL AS JUL, NULL AS AUG, NULL AS SEP, NULL AS OCT, NULL AS NOV, NULL AS DEC" + System.Environment.NewLine;

                DbCommand cmd = null;
                ResourceCompanySchedule_Table tbl = null;
                SP_DataTable dt = null;
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@ScdId", DbType.Int32, ScdId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                tbl = new ResourceCompanySchedule_Table(dt);
                return tbl;

            }
            catch
            {
                // Any exception here also yields null instead of propagating.
                return null;
            }

        }

        public static ResourceCompanySchedule_Table GetByCpyIdRscId(Int32 CpyId, Int32 RscId)
        {
            try
            {
                string sqlCm = "SELECT NULL AS Entité, NULL AS [Nom de la société]," + System.Environment.NewLine;
                sqlCm += " NULL AS [Total], WCP.CPY_Id, WCP.RSRC_Id" + System.Environment.NewLine;
                sqlCm += " , NULL AS JAN, NULL AS FEB, NULL AS MAR, NULL AS APR, NULL AS MAY, NULL AS JUN" + System.Environment.NewLine;
                sqlCm += " , NULL AS JUL, NULL AS AUG, NULL AS SEP, NULL AS OCT, NULL AS NOV, NULL AS DEC" + System.Environment.NewLine;
                sqlCm += " FROM PLM.ResourceCompanySchedule AS WCP" + System.Environment.NewLine;
                // Both conditions must hold, so the pair may match no rows (empty table) or
                // several rows if the pair is stored more than once.
                sqlCm += " WHERE WCP.CPY_Id = @CpyId AND WCP.RSRC_Id = @RscId" + System.Environment.NewLine;

                DbCommand cmd = null;
                ResourceCompanySchedule_Table tbl = null;
                SP_DataTable dt = null;
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@CpyId", DbType.Int32, CpyId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@RscId", DbType.Int32, RscId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                tbl = new ResourceCompanySchedule_Table(dt);
                return tbl;

            }
            catch
            {
                return null;
            }

        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // SetAll refills a table the caller already holds instead of creating one, and it also
            // resets the shared adapter through ref.
            tbl.SetTable(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll("PLM.spResourceCompanySchedule_Select", ref dataAdapter));
        }

        public static void DeleteAll()
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).DeleteAll("PLM.spResourceCompanySchedule_DeleteAll");
        }

        public static int NbEnregistrement()
        {
            // Returns whatever GetRowCount reports for the table name; this value is not filtered
            // by company or resource.
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetRowCount("PLM.ResourceCompanySchedule");
        }

        /// <summary>
        /// Uses the adapter left by the most recent read. Rows of a table loaded by one GetBy call
        /// should be saved before another read replaces the adapter.
        /// </summary>
        public static void Save(ResourceCompanySchedule_Table tblResourceCompanySchedule)
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblResourceCompanySchedule);
        }

        public static bool IsCompanySingle4Resource(int cpyId, int rscId)
        {
            string sqlCm = "SELECT COUNT(RSCOM_Id)" + System.Environment.NewLine;
            sqlCm += "FROM PLM.ResourceCompanySchedule AS RCS" + System.Environment.NewLine;
            sqlCm += "WHERE RCS.[CPY_Id]=@cpyId" + System.Environment.NewLine;
            sqlCm += "AND RCS.[RSRC_Id]=@rscId";
            DbCommand cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "rscId", DbType.Int32, rscId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "cpyId", DbType.Int32, cpyId);
            // Returns true when the count for the pair is zero or less and false for one or more.
            // For example, two matching rows give 2, and the method returns false. Parameters are
            // bound by name, so their order does not matter.
            return (cmd.ExecuteScalar().ToInt32(-1) <= 0);
        }

        /// <summary>
        /// Returns SQL text without running it; the caller executes it. Rows are ordered by display
        /// order and then by resource code.
        /// </summary>
        public static string QryResourceWithSchedule4Cpy(int cpyId)
        {
            string res = "";
            res += "SELECT Res.RSCH_Id, Res.RSRC_Id, Res.RSRC_CODE, Res.RSRC_DESCRIPTION, Res.RSRC_IsWork, Res.RSRC_ORD_Display," + System.Environment.NewLine;
            res += "       Com.RSCOM_Id, Com.RSCOM_Active" + System.Environment.NewLine;
            res += "FROM PLM.ResourceCompanySchedule AS Com" + System.Environment.NewLine;
            res += "INNER JOIN PLM.Resource AS Res ON Res.RSRC_Id = Com.RSRC_Id" + System.Environment.NewLine;
            // cpyId is written into the text as its decimal string. For example, 42 gives "WHERE
            // Com.CPY_Id = 42".
            res += "WHERE Com.CPY_Id = " + cpyId.ToString() + System.Environment.NewLine;
            res += "ORDER BY RSRC_ORD_Display ASC, RSRC_CODE ASC" + System.Environment.NewLine;
            return res;
        }

        public static DataTable GetDataTableByCpyIdAndRscTyp(int cpyId, Core.Base.Enums.ResourceType type)
        {
            // Because only rows with RSCOM_Active = 1 are kept, the SUM equals the number of
            // active rows. For example, three active resources give 3. The sum column has no
            // alias.
            string sqlCm = "SELECT RSCOM.CPY_Id, SUM(RSCOM_Active)" + System.Environment.NewLine;
            sqlCm += "FROM PLM.ResourceCompanySchedule AS RSCOM" + System.Environment.NewLine;
            sqlCm += "INNER JOIN PLM.[Resource] AS RSRC ON RSRC.RSRC_Id = RSCOM.RSRC_Id" + System.Environment.NewLine;
            sqlCm += "WHERE RSCOM.CPY_Id = @cpyId" + System.Environment.NewLine;
            sqlCm += "  AND RSCOM_Active = 1" + System.Environment.NewLine;
            // The subquery yields the requested type id only if it exists in PLM.ResourceType. The
            // filter is then the same as RSRCT_ID = @type, and an unknown id matches nothing.
            sqlCm += "  AND RSRC.RSRCT_ID IN(" + System.Environment.NewLine;
            sqlCm += "SELECT RSRCT_Id" + System.Environment.NewLine;
            sqlCm += " FROM PLM.ResourceType" + System.Environment.NewLine;
            sqlCm += " WHERE RSRCT_Id =@type" + System.Environment.NewLine;
            sqlCm += ")" + System.Environment.NewLine;
            // The WHERE clause fixes a single CPY_Id, so grouping yields at most one row. When no
            // active row matches, the table is empty rather than holding a zero.
            sqlCm += "GROUP BY RSCOM.CPY_Id" + System.Environment.NewLine;
            DbCommand dbc = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "@type", DbType.Int32, (int)type);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "@cpyId", DbType.Int32, cpyId);
            SP_DataTable dt = null;
            // These aggregate reads also overwrite the shared adapter, which changes what a
            // following Save would use.
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbc, ref dt);
            return dt;
        }

        public static DataTable GetDataTableByCpyId(int cpyId)
        {
            string sqlCm = "SELECT RSCOM.CPY_Id, SUM(RSCOM_Active)" + System.Environment.NewLine;
            sqlCm += "FROM PLM.ResourceCompanySchedule AS RSCOM" + System.Environment.NewLine;
            sqlCm += "INNER JOIN PLM.[Resource] AS RSRC ON RSRC.RSRC_Id = RSCOM.RSRC_Id" + System.Environment.NewLine;
            sqlCm += "WHERE RSCOM.CPY_Id = @cpyId" + System.Environment.NewLine;
            sqlCm += "  AND RSCOM_Active = 1" + System.Environment.NewLine;
            // The resource types are fixed in the SQL text here rather than passed as a parameter.
            sqlCm += "  AND RSRC.RSRCT_ID IN(5,6,7,8)" + System.Environment.NewLine;
            sqlCm += "GROUP BY RSCOM.CPY_Id" + System.Environment.NewLine;
            DbCommand dbc = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "@cpyId", DbType.Int32, cpyId);
            SP_DataTable dt = null;
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbc, ref dt);
            return dt;
        }

        public static DataTable GetDataTableByCpyIdAndRscId(int cpyId, int rscId)
        {
            string sqlCm = "SELECT RSCOM.CPY_Id, SUM(RSCOM_Active)" + System.Environment.NewLine;
            sqlCm += "FROM PLM.ResourceCompanySchedule AS RSCOM" + System.Environment.NewLine;
            sqlCm += "INNER JOIN PLM.[Resource] AS RSRC ON RSRC.RSRC_Id = RSCOM.RSRC_Id" + System.Environment.NewLine;
            sqlCm += "WHERE RSCOM.CPY_Id = @cpyId" + System.Environment.NewLine;
            // Restricting to one resource means the sum is 1 when that resource has an active row
            // for the company. When it has none, no row is returned at all, so the table is empty.
            sqlCm += "  AND RSRC.RSRC_Id = @rscId" + System.Environment.NewLine;
            sqlCm += "  AND RSCOM_Active = 1" + System.Environment.NewLine;
            sqlCm += "GROUP BY RSCOM.CPY_Id" + System.Environment.NewLine;
            DbCommand dbc = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCm);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "@rscId", DbType.Int32, rscId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbc, "@cpyId", DbType.Int32, cpyId);
            SP_DataTable dt = null;
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbc, ref dt);
            return dt;
        }
    }
}
