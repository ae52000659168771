/*
 * Loads workstation and workstation-parameter rows by building SQL text, binding parameters and
 * filling an SP_DataTable through the main PLM connection or a caller-supplied one, then mostly
 * wrapping the result in a WSPARAM_Table. Most loaders store the data adapter they used in one
 * shared static field, and Save writes a table back through whichever adapter was stored last, so
 * a table should be saved before another such loader runs. Several loaders catch any exception,
 * log it and return null, while the others let exceptions reach the caller. The lookup-table
 * readers, the DDX queries and the Minosse query leave the shared adapter untouched.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;

namespace NormeLin.Plm.WSPARAM
{
    public static class WSPARAM_Factory
    {
        /// <summary>
        /// Holds only one adapter at a time: each loader that assigns it replaces the previous one,
        /// and Save uses it as found. Loading table A, then table B, then saving A sends A through
        /// B's adapter.
        /// </summary>
        private static DbDataAdapter dtaGlobal;

        #region Get

        /// <summary>
        /// Returns the company's WORKSTATION rows, narrowed by nesting type. Unlike most loaders
        /// here it has no try/catch, so database errors reach the caller.
        /// </summary>
        public static WSPARAM_Table GetByCompanyAndNestingType(int cpyId, NestingType nestingType)
        {
            string commandText = "";
            DbCommand cmd;
            WSPARAM_Table tbl;
            SP_DataTable dta = null;

            commandText += "SELECT W.* " + Environment.NewLine;

            commandText += "FROM WORKSTATION W" + Environment.NewLine;
            commandText += "WHERE W.CPY_ID = @cpyId" + Environment.NewLine;

            // All, Barre and Billet each append their own NST_ID condition; any other value
            // appends nothing, leaving the company as the only filter.
            switch (nestingType)
            {
                case NestingType.All:
                    // The All list is the Barre list followed by the Billet list, so it accepts
                    // any ID that either of them accepts.
                    commandText += "AND ((NST_ID = diametre or NST_ID IS NULL) OR (NST_ID IN (1, 131073, 65537, 262145, 7, 196615, 65543, 262151, 131079)))";
                    break;
                case NestingType.Barre:
                    commandText += "AND ((NST_ID = diametre or NST_ID IS NULL) OR (NST_ID IN (1, 131073, 65537, 262145)))";
                    break;
                case NestingType.Billet:
                    commandText += "AND ((NST_ID = diametre or NST_ID IS NULL) OR (NST_ID IN (7, 196615, 65543, 262151, 131079)))";
                    break;
            }

            cmd = ConnexionManager.PlmMain.GetCommand(commandText);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "cpyId", cpyId);

            // Storing the adapter here is what lets Save write this table back.
            dtaGlobal = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            tbl = new WSPARAM_Table(dta);
            // The key allows rows to be found by the workstation ID. A duplicate ID in the result
            // would break it.
            tbl.SetPrimaryKey("ID");
            return tbl;
        }

        /// <summary>
        /// Returns every WORKSTATION_PARAM row of one workstation, using the main connection when
        /// none is given. Any failure is logged and yields null instead of an exception, which
        /// GetWorkshopAssitantDefaultTab allows for with a null-conditional call.
        /// </summary>
        public static WSPARAM_Table GetByWsId(int wsId, ConnectionFlavorBase connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;

            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT * " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM" + Environment.NewLine;
                commandText += "WHERE WS_ID=@wsId";

                DbCommand cmd = connection.GetCommand(commandText);
                connection.AddIntParameter(cmd, "wsId", wsId);

                dtaGlobal = connection.GetSPTableEtDataAdapter(cmd, ref dta);
                return new WSPARAM_Table(dta);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        /// <summary>
        /// The inner join keeps only parameter rows whose WPL_ID has a NESTING_PARAM row with the
        /// given name; only WORKSTATION_PARAM columns come back, not the name itself. It always
        /// uses the main connection.
        /// </summary>
        public static WSPARAM_Table GetByWsIdAndWplNam(int wsId, string wplNam)
        {
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT WSP.* " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM WSP JOIN NESTING_PARAM NP" + Environment.NewLine;

                commandText += "ON WSP.WPL_ID=NP.WPL_ID" + Environment.NewLine;
                commandText += "WHERE WS_ID=@wsId" + Environment.NewLine;

                commandText += "AND WPL_NAM=@wplNam";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "wsId", wsId);
                ConnexionManager.PlmMain.AddStringParameter(cmd, "wplNam", wplNam);

                dtaGlobal = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
                return new WSPARAM_Table(dta);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }
        /// <summary>
        /// Retrieves parameters from WorkStation - Param
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="category">If empty, then no filter on category will be applied</param>
        /// <returns></returns>
        public static WSPARAM_Table GetByWsIdWithNam(int wsId, string category = null, ConnectionFlavorBase connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT WSP.*, NP.WPL_NAM " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM WSP JOIN NESTING_PARAM NP" + Environment.NewLine;
                commandText += "ON WSP.WPL_ID=NP.WPL_ID" + Environment.NewLine;
                commandText += "WHERE WS_ID = @wsId" + Environment.NewLine;

                // The clause and its parameter below are added under the same test, so the
                // placeholder always gets a value; null and empty both mean no category filter.
                if (!string.IsNullOrEmpty(category))
                    commandText += "AND WSP.WPL_CAT = @category" + Environment.NewLine;

                // Rows come back ordered by WPL_INDX, so callers see the parameters in that order.
                commandText += "ORDER BY WPL_INDX";

                DbCommand cmd = connection.GetCommand(commandText);

                connection.AddParameter(cmd, "wsId", System.Data.DbType.String, wsId);
                if (!string.IsNullOrEmpty(category))
                    connection.AddParameter(cmd, "category", System.Data.DbType.String, category);

                dtaGlobal = connection.GetSPTableEtDataAdapter(cmd, ref dta);
                WSPARAM_Table tbl = new WSPARAM_Table(dta);

                // Composite key on WSP_ID and WS_ID, so key lookups need both values, and a
                // duplicate pair in the result would break it.
                tbl.SetPrimaryKey("WSP_ID", "WS_ID");
                return tbl;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        /// <summary>
        /// Passes the shared field by reference so GetSPById can store its adapter there for Save.
        /// There is no try/catch, so errors propagate.
        /// </summary>
        public static WSPARAM_Table GetByWplId(int wplId)
        {
            return new WSPARAM_Table(ConnexionManager.PlmMain.GetSPById("WORKSTATION_PARAM", "WPL_ID", wplId, ref dtaGlobal));
        }

        /// <summary>
        /// Loads every parameter row of one company; failures are logged and return null.
        /// </summary>
        public static WSPARAM_Table GetByCpyId(int cpyId)
        {
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT * " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM" + Environment.NewLine;
                commandText += "WHERE CPY_ID=@cpyId";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(cmd, "cpyId", System.Data.DbType.String, cpyId);

                dtaGlobal = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
                return new WSPARAM_Table(dta);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        public static WSPARAM_Table GetByWsIds(HashSet<int> wsIds, ConnectionFlavorBase connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT * " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM" + Environment.NewLine;
                commandText += "WHERE WS_ID IN(@wsIdList)";
                DbCommand cmd = connection.GetCommand(commandText);

                // Only a ConnectionMsSqlBase can bind the ID list. Any other connection throws
                // inside the try, so the caller gets a logged error and null, not the exception.
                if (connection is ConnectionMsSqlBase)
                    ((ConnectionMsSqlBase)connection).AddIdListParameter(cmd, wsIds, "wsIdList");
                else
                    throw new ArgumentOutOfRangeException("Connection is not of type ConnectionMsSqlBase");
                
                dtaGlobal = connection.GetSPTableEtDataAdapter(cmd, ref dta);
                return new WSPARAM_Table(dta);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        /// <summary>
        /// Loads the whole WORKSTATION_PARAM table and keeps its adapter for Save; errors
        /// propagate.
        /// </summary>
        public static WSPARAM_Table GetAll()
        {
            return new WSPARAM_Table(ConnexionManager.PlmMain.GetSPAll("WORKSTATION_PARAM", ref dtaGlobal));
        }

        /// <summary>
        /// With no WHERE clause, every parameter row of every workstation is returned with its
        /// WPL_NAM, and the inner join drops rows that have no matching NESTING_PARAM row.
        /// </summary>
        public static WSPARAM_Table GetWithWPLNAM()
        {
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "select wp.*, np.WPL_NAM from WORKSTATION_PARAM wp join NESTING_PARAM np " + Environment.NewLine;
                commandText += "on np.WPL_ID = wp.WPL_ID" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(commandText);

                dtaGlobal = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
                WSPARAM_Table tbl = new WSPARAM_Table(dta);

                tbl.SetPrimaryKey("WSP_ID", "WS_ID");
                return tbl;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        #endregion

        #region GetParam

        /// <summary>
        /// Looks a parameter up by name across all workstations. SELECT * over the join returns the
        /// columns of both tables, and the key on WSP_ID and WS_ID lets callers find a row by that
        /// pair.
        /// </summary>
        public static WSPARAM_Table GetParamNam(string wplNam)
        {
            SP_DataTable dta = null;
            try
            {
                string commandText = "";
                commandText += "SELECT * " + Environment.NewLine;

                commandText += "FROM WORKSTATION_PARAM JOIN NESTING_PARAM" + Environment.NewLine;
                commandText += "ON WORKSTATION_PARAM.WPL_ID = NESTING_PARAM.WPL_ID" + Environment.NewLine;
                commandText += "WHERE WPL_NAM=@wplNam" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(cmd, "wplNam", System.Data.DbType.String, wplNam);

                dtaGlobal = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
                WSPARAM_Table tbl = new WSPARAM_Table(dta);

                tbl.SetPrimaryKey("WSP_ID", "WS_ID");
                return tbl;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                return null;
            }
        }

        #endregion

        #region WS_PARAM 

        /// <summary>
        /// This reader and the two after it fill a table without storing the adapter in the shared
        /// field, so Save cannot write their results back. None of them catches exceptions.
        /// </summary>
        public static SP_DataTable GetWsParamListTable()
        {
            string commandText = "";
            DbCommand cmd;
            SP_DataTable dta = null;

            commandText += "SELECT * " + Environment.NewLine;

            commandText += "FROM WSPARAM_LIST";

            cmd = ConnexionManager.PlmMain.GetCommand(commandText);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            return dta;
        }

        public static SP_DataTable GetWsParamTypTable()
        {
            string commandText = "";
            DbCommand cmd;
            SP_DataTable dta = null;

            commandText += "SELECT * " + Environment.NewLine;

            commandText += "FROM WSPARAM_TYP";

            cmd = ConnexionManager.PlmMain.GetCommand(commandText);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            return dta;
        }

        public static SP_DataTable GetWsParamEnum()
        {
            string commandText = "";
            DbCommand cmd;
            SP_DataTable dta = null;

            commandText += "SELECT * " + Environment.NewLine;

            commandText += "FROM WSPARAM_ENUM" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(commandText);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            return dta;
        }

        /// <summary>
        /// Reports whether any parameter row with WPL_ID 103 has WPM_N=2 and WPM_V=1, on any
        /// workstation of any company. Only the row count matters, not the returned values, and a
        /// null table counts as false.
        /// </summary>
        public static bool IsDDXEnabled()
        {
            string query = "";
            DbCommand cmd;
            SP_DataTable dtaParam = null;
            query = query + "Select WPM_V FROM WORKSTATION_PARAM" + Environment.NewLine;
            query = query + "WHERE (WPM_N=2 AND WPM_V=1) AND WPL_ID = 103" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtaParam);

            if (dtaParam != null && dtaParam.Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the company's workstations that meet the same parameter test as IsDDXEnabled,
        /// with columns renamed to the aliases in the SELECT list. The inner join yields one row
        /// per matching parameter row, so a workstation with two such rows appears twice.
        /// </summary>
        public static SP_DataTable GetWSEnabledForDDX(int cpyId)
        {
            string commandText = "";
            DbCommand cmd;
            SP_DataTable dta = null;
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("SELECT a.ID AS Id, a.CPY_ID AS CpyId, a.TYP_ID AS TypId, a.MCH_ID AS MchId, a.STC_ID AS StcId, ");
            sb.AppendLine("	a.IDLE_EN AS IdleEn, a.HOST AS Host, a.IP AS ip, a.SUI AS Sui, a.PORT AS Port, a.PATH AS [Path], ");
            sb.AppendLine("	a.CRIT_PATH AS CritPath, a.AUTO_BAR AS AutoBar, a.COMMENT AS [Comment], a.USR_ID AS UsrId, a.USR_DATE AS UsrDate,  ");
            sb.AppendLine("	a.WORKSTATION_Copy AS WorkstationCopy, a.PATH_SECONDARY AS PathSecondary, a.NST_ID AS NstId, ");
            sb.AppendLine("	a.ORDERING_BAR_Copy AS OrderingBarCopy, a.NEST_SEQ AS NestingSeq, a.ORDERING_BAR_Copy1 AS OrderingBarCopy1,  ");
            sb.AppendLine("	a.CONTRACT_BAR AS ContractBar, a.UPPERLIMIT AS UpperLimit, a.LOWERLIMIT AS LowerLimit ");
            sb.AppendLine("FROM WORKSTATION a INNER JOIN WORKSTATION_PARAM b ON a.ID = b.WS_ID ");
            sb.AppendLine("WHERE b.WPL_ID = 103 AND WPM_N=2 AND WPM_V=1 AND a.CPY_ID = @cpyId;");
            commandText = sb.ToString();

            cmd = ConnexionManager.PlmMain.GetCommand(commandText);
            ConnexionManager.PlmMain.AddParameter(cmd, "cpyId", System.Data.DbType.String, cpyId);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            return dta;
        }

        /// <summary>
        /// Writes the table's changes through the adapter last stored by a loader. Nothing here
        /// checks that this adapter came from the query that produced the table.
        /// </summary>
        public static void Save(WSPARAM_Table tblWS)
        {
            ConnexionManager.PlmMain.SaveTable(dtaGlobal, tblWS);
        }
        #endregion

        #region Minoosse
        /// <summary>
        /// Returns one row per workstation that has at least one WPL_ID 103 parameter and a MACHINE
        /// row, joined to its MINOSSE_DDE entry if there is one. A cpyId of zero or less, including
        /// the default -1, applies no company filter.
        /// </summary>
        public static System.Data.DataTable GetMinossePathForWorkstation(int cpyId=-1)
        {
            string query = string.Empty;
            SP_DataTable dtaEquip = null;

            // Path takes the workstation's PATH unless it is null or empty, and otherwise
            // HOST_ALTERNATE. With PATH NULL, ISNULL turns it into '', so HOST_ALTERNATE is used.
            query += "SELECT a.ID AS ID, b.HOST AS Host, CASE WHEN ISNULL(b.PATH,'')!='' THEN b.PATH ELSE b.HOST_ALTERNATE END AS Path, b.CPY_ID, ";
            query += "b.ID  AS WorkStationID, a.TYP_ID ,a.ID AS MinosseId, a.SUI, a.PATH AS SourceName, a.IPS_NAM, a.FIC_KEY,x.MCH_NAM ";
            query += "FROM WORKSTATION b ";
            // A null MinosseId is compared as 0. The left join keeps workstations with no
            // MINOSSE_DDE row and leaves that table's columns null.
            query += "LEFT OUTER JOIN MINOSSE_DDE a ON (ISNULL(b.MinosseId,0)=a.ID) ";
            query += "JOIN MACHINE x ON (x.id=b.MCH_ID)";
            query += "WHERE EXISTS (";
            query += "SELECT ws.ID ";
            query += "From workstation ws join WORKSTATION_PARAM wsp ";
            query += "on ws.id=wsp.WS_ID ";
            query += "WHERE ws.ID=b.ID and wsp.WPL_ID=103";
            query += ")";
            if (cpyId > 0)
            {
                query += " AND b.CPY_ID=" + cpyId.ToString();
            }

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref dtaEquip);
            // The key column ID is aliased from a.ID, the MINOSSE_DDE ID, not the workstation ID,
            // which comes back as WorkStationID.
            dtaEquip.PrimaryKey = new DataColumn[] { dtaEquip.Columns["ID"] };

            return dtaEquip;
        }
        #endregion

        #region WorkshopAssitant

        /// <summary>
        /// Takes the first of the workstation's parameters with WPL_ID 174. If there is none, or
        /// GetByWsId failed and returned null, the result is Programme. Otherwise WPM_N is cast to
        /// the enum, so a WPM_N of 2 gives the member whose value is 2. Because GetByWsId runs,
        /// this call also replaces the shared adapter.
        /// </summary>
        public static WorkshopAssitantDefaultTab GetWorkshopAssitantDefaultTab(int WsId)
        {
            var wspar = GetByWsId(WsId);
            WSPARAM_Row WsParam = wspar?.FirstOrDefault(p => p.WPL_ID.ToInt32() == 174);

            if (WsParam == null)
            {
                return WorkshopAssitantDefaultTab.Programme;
            }
            return (WorkshopAssitantDefaultTab)WsParam.WPM_N.ToInt32();
        }

        #endregion
    }
}
