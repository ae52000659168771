/*
 * Loads workstation path rows from the PLM database into WsPath_Table objects, either through
 * stored procedures or through SQL text built line by line with bound parameters, and writes
 * edited tables back. Each loader stores the data adapter that filled its table in the shared
 * static field, and Save reads that field, so what Save writes through depends on which load ran
 * last. Two yes/no checks open a data reader and answer from whether any row came back.
 */
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.WsPath
{
    /// <summary>
    /// Every loader below replaces the one shared static adapter, dataAdapter. Save then writes through
    /// whichever adapter was stored last, so a table should be saved before another query runs.
    /// </summary>
    public static class WsPath_Factory
    {
        /// <summary>
        /// Assigned by ref in GetByWspId and GetAll and from the return value in the three
        /// text-query loaders; the two reader checks leave it alone.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static WsPath_Table GetByWspId(int wspId)
        {
            // Stored procedure lookup of one path; wspId is bound as @WSP_ID and the adapter comes
            // back through the ref argument.
            return new WsPath_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById("SP_WSP_WS_PATH_GET_BY_WSP_ID", "@WSP_ID", wspId, ref dataAdapter, ""));
        }

        public static WsPath_Table GetByCpyId(int cpyId, bool withoutAutoEnd = false)
        {
            string text = "";
            // The leading -- lines are SQL comments that the server skips; they only tag the
            // statement with a type, name and note.
            text = text + "-- @TYPE: TBL" + Environment.NewLine;
            text = text + "-- @NAME: GetWsPathByCpyId" + Environment.NewLine;
            text = text + "-- @COMM:  récupère la liste des posts mise à jour obligatoirement" + Environment.NewLine;
            text += "select WSP_ID, WSP_NAM, WSP_DES,  WSP_LOO, WSP_TYP " + Environment.NewLine;
            // t1 holds each distinct WS2_ID that has an out-post row for the company; a path is
            // kept when its start workstation WS1_ID is one of them, then only rows with WSP_OBL =
            // 0 remain.
            text = text + "from WSP_WS_PATH t0 right join (SELECT WS2_ID FROM dbo.COPOS_WS_OUT_POST WHERE COPOS_WS_OUT_POST.CPY_ID = @CPY_ID GROUP BY COPOS_WS_OUT_POST.WS2_ID) t1 on t1.WS2_ID = t0.WS1_ID" + Environment.NewLine;
            text = text + "where WSP_OBL = 0" + Environment.NewLine;
            text = text + "group by WSP_ID, WSP_NAM, WSP_DES, WSP_PRM, WSP_LOO, WSP_TYP" + Environment.NewLine;
            text += "order by WSP_ID asc" + Environment.NewLine;
            if (withoutAutoEnd)
            {
                text = text + "-- @COMM:  ou dans le cas ou le poste est une fin automatique" + Environment.NewLine;
                text = text + "-- @COMM:  Having (0 <= count(*) or (max(t0.WS2_NAM) like '%S77S%')" + Environment.NewLine;
            }

            SP_DataTable dtResult = null;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);
            // The fetched table comes back through dtResult, and the adapter that filled it
            // replaces the shared one.
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbCommand, ref dtResult);
            return new WsPath_Table(dtResult);
        }
        public static WsPath_Table GetByWsId(int startWorkstationId, int endWorkstationId)
        {
            string text = "";
            text = text + "-- @TYPE: TBL" + Environment.NewLine;
            text = text + "-- @NAME: GetWsPathByWs1IDet2ID" + Environment.NewLine;
            text = text + "-- @COMM:  récupère la liste des poste par ID" + Environment.NewLine;
            text = text + "select * from WSP_WS_PATH" + Environment.NewLine;
            text = text + "where 1 = 1" + Environment.NewLine;
            // Example: GetByWsId(3, 7) filters WS1_ID = 3 and WS2_ID = 7; GetByWsId(0, 7) returns
            // every path ending at workstation 7, whatever its start.
            if (startWorkstationId > 0)
            {
                text = text + "  and WS1_ID = @WS1_ID" + Environment.NewLine;
            }
            else
            {
                text = text + "-- @COMM:  tous les postes de départ" + Environment.NewLine;
            }

            text = text + "-- @COMM:  poste d'arrivée" + Environment.NewLine;
            text = text + "  and WS2_ID = @WS2_ID" + Environment.NewLine;
            SP_DataTable dtResult = null;
            DbCommand dbCommand = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(text);
            // @WS1_ID is bound only under the same test that put it into the text, so text and
            // parameters always agree.
            if (startWorkstationId > 0)
            {
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbCommand, "@WS1_ID", DbType.Int32, startWorkstationId);
            }
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbCommand, "@WS2_ID", DbType.Int32, endWorkstationId);
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbCommand, ref dtResult);
            return new WsPath_Table(dtResult);
        }

        public static WsPath_Table GetAll()
        {
            return new WsPath_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll("SP_WSP_WS_PATH_GET_ALL", ref dataAdapter));
        }

        public static DataTable GetWspIdWs1NamWs2NamWspPrmByCpyId(int cpyId)
        {
            string text = "";
            text = text + "-- @TYPE: TBL" + Environment.NewLine;
            text = text + "-- @NAME: GetWspIdWs1NamWs2NamWspPrmByCpyId" + Environment.NewLine;
            text = text + "-- @COMM:  récupère la liste des posts mise à jour obligatoirement" + Environment.NewLine;
            // Builds a display label: WSP_NAM P1 from category A station Cut to category B station
            // Sew gives 'P1  (A : Cut --> B : Sew)'; under SQL Server's default null handling a
            // null in any part makes the whole label null.
            text += "select WSP_ID, WSP_NAM + '  (' + t0.WS1_CAT + ' : ' + t0.WS1_NAM +' --> '+ t0.WS2_CAT + ' : '+t0.WS2_NAM  + ')' as WSP_NAM " + Environment.NewLine;
            text = text + ", t0.WS1_ID, t0.WS2_ID, t0.WS1_CAT, t0.WS2_CAT" + Environment.NewLine;
            text += ", WSP_PRM" + Environment.NewLine;
            text = text + "from WSP_WS_PATH t0 right join (SELECT WS2_ID FROM dbo.COPOS_WS_OUT_POST" + Environment.NewLine;
            text = text + "	  WHERE COPOS_WS_OUT_POST.CPY_ID = @CPY_ID" + Environment.NewLine;
            text = text + "	  GROUP BY COPOS_WS_OUT_POST.WS2_ID) t1 on t1.WS2_ID = t0.WS1_ID" + Environment.NewLine;
            text = text + "where WSP_OBL = 0" + Environment.NewLine;
            text = text + "group by WSP_ID, WSP_NAM, WSP_PRM, t0.WS1_ID, t0.WS2_ID, t0.WS1_CAT, t0.WS2_CAT" + Environment.NewLine;
            text = text + "Having 0 <= count(*)" + Environment.NewLine;
            text += "order by WSP_ID asc" + Environment.NewLine;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);
            SP_DataTable result = null;
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(dbCommand, ref result);
            // Returned as a plain DataTable, yet its adapter still becomes the one Save uses.
            return result;
        }

        /// <summary>
        /// Called from WsPath_Table.GoFactorySave; pending changes go through whichever adapter the
        /// last loader stored.
        /// </summary>
        public static void Save(WsPath_Table tblWsTool)
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblWsTool);
        }
        /// <summary>
        /// Returns true when no path has a WSP_PRM containing a dollar sign and false when one
        /// does; it runs on ConnexionManager.Default.
        /// </summary>
        public static bool NewModeSubContract()
        {
            DbDataReader dbDataReader = null;
            bool result;
            try
            {
                bool flag = false;
                string text = "";
                text = text + "-- @TYPE: ITEM" + Environment.NewLine;
                text = text + "-- @NAME: NewModeSubContract" + Environment.NewLine;
                text += "select WSP_PRM " + Environment.NewLine;
                text += "from WSP_WS_PATH " + Environment.NewLine;
                text += "where WSP_PRM like '%$%' " + Environment.NewLine;
                DbCommand command = ConnexionManager.Default.GetCommand(text);
                try
                {
                    dbDataReader = ConnexionManager.Default.GetReader(command);
                    flag = !dbDataReader.HasRows;
                }
                finally
                {
                    dbDataReader.Close();
                    dbDataReader.Dispose();
                }
                result = flag;
            }
            catch
            {
                // Any exception from building, running or closing the reader makes the method
                // return true.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns false when at least one ORDST_ORDER_STACK row has this WS_ID and true when none
        /// does; top 1 stops at the first match.
        /// </summary>
        public static bool IsWsUsedOnLayout(int wsId)
        {
            DbDataReader dbDataReader = null;
            ConnectionFlavorBase plmMain = (ConnectionFlavorBase)ConnexionManager.PlmMain;
            bool result = true;
            string text = "-- @TYPE: ITEM\r\n-- @NAME: IsWsUsedOnLayout\r\n-- @COMM: Fonction oui/non\r\n-- @COMM:  Poste utilisé sur un plan de coupe ? \r\nSELECT top 1 WS_ID\r\n  FROM dbo.ORDST_ORDER_STACK\r\n  WHERE WS_ID = @WS_ID\r\n";
            DbCommand command = plmMain.GetCommand(text);
            plmMain.AddIntParameter(command, "@WS_ID", wsId);
            try
            {
                // Query exceptions are not caught here; they reach the caller after the finally
                // block runs.
                dbDataReader = ConnexionManager.Default.GetReader(command);
                result = !dbDataReader.HasRows;
            }
            finally
            {
                // The null-conditional calls let the finally block run when GetReader failed
                // before assigning the reader.
                dbDataReader?.Close();
                dbDataReader?.Dispose();
            }
            return result;
        }
    }
}
