/*
 * Builds the view of company macro details paired with the workstations they can run on, by
 * running one SQL query filtered by company id. GetMacroDetailsWsLinkViewTable wraps the result in
 * a MacroDetailsWsViewLink_Table, and GetMacroDetailsWsLinkDataView wraps it in a plain DataView.
 * Both go through the private query method, which uses ConnexionManager.PlmMain when no connection
 * is given. Each query replaces the static adapter _dap with the one it produces.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.WsMacro
{
    public static class MacroDetailsWsViewLink_Factory
    {
        /// <summary>
        /// Static, so the adapter kept here is always the one from the latest query, whichever
        /// caller ran it.
        /// </summary>
        private static DbDataAdapter _dap;

        /// <summary>
        /// returns the view table of the macro details with their possible workstations
        /// </summary>
        /// <param name="normeLinBase"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static MacroDetailsWsViewLink_Table GetMacroDetailsWsLinkViewTable
            (
                SP_Database normeLinBase,
                int cpyId
            )
        {
            // No connection is passed here, so this path always queries through
            // ConnexionManager.PlmMain; normeLinBase is only handed on to the table.
            SP_DataTable dt = GetMacroDetailsWsLinkDataTable(cpyId);

            return new MacroDetailsWsViewLink_Table(cpyId, normeLinBase, dt);
        }
        private static SP_DataTable GetMacroDetailsWsLinkDataTable(int cpyId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable dt = null;
            string SQL = "";
            // MACRO_DETAILS is the preserved side of every outer join, so each matching detail
            // appears even with no workstation or default link, and then the WS and WSMACD columns
            // come back null; a detail with several workstations gives one row per workstation.
            SQL += "SELECT d.MACD_ID, f.MACF_NAM, w.WS_ID AS WS_ID_POSSIBLE, u.WS_NAM AS WS_NAM_POSSIBLE, w.WSMACD_ID AS WSMACD_ID_POSSIBLE, w.MACD_CAT, s.WSMACD_ID AS WSMACD_ID_DEFAULT, d.MACD_VER";
            SQL += System.Environment.NewLine + "FROM   WS_MACRO_DETAILS_LINK AS s RIGHT OUTER JOIN";
            SQL += System.Environment.NewLine + "WS AS u RIGHT OUTER JOIN";
            SQL += System.Environment.NewLine + "WS_MACRO_DETAILS AS w ON u.WS_ID = w.WS_ID RIGHT OUTER JOIN";
            SQL += System.Environment.NewLine + "MACRO_DETAILS AS d LEFT OUTER JOIN";
            SQL += System.Environment.NewLine + "MACRO_DEF AS f ON d.MACF_ID = f.MACF_ID ON w.MACD_ID = d.MACD_ID ON s.MACD_ID = d.MACD_ID";

            SQL += System.Environment.NewLine + "";
            // AND binds before OR, so the HAVING is two groups that both need exactly one
            // technology row; a detail is dropped when it has one such row whose WSMACT_DEFAULT is
            // 'False' or differs from 'False', while a null default matches neither group.
            SQL += System.Environment.NewLine + "WHERE (d.CPY_ID = @CPY_ID) AND (d.MACD_CAT = 0) AND ";
            SQL += System.Environment.NewLine + " (NOT (d.MACD_ID IN";
            SQL += System.Environment.NewLine + "  (SELECT  t.MACD_ID";
            SQL += System.Environment.NewLine + "  FROM     WS_MACRO_TECHNOLOGY AS t INNER JOIN";
            SQL += System.Environment.NewLine + "  WS_MACRO_DETAILS AS r ON t.WSMACD_ID = r.WSMACD_ID";
            SQL += System.Environment.NewLine + "  GROUP BY t.MACD_ID";
            SQL += System.Environment.NewLine + "  HAVING (COUNT(*) < 2) AND (MAX(t.WSMACT_DEFAULT) = 'False')";
            SQL += System.Environment.NewLine + "     OR";
            SQL += System.Environment.NewLine + "(COUNT(*) = 1) AND (MAX(t.WSMACT_DEFAULT) <> 'False')))";
            SQL += System.Environment.NewLine + "order by d.MACD_ID";

            DbCommand cmd = cnxObject.GetCommand(SQL);
            // The company id is bound as a parameter rather than spliced into the SQL text.
            cnxObject.AddIntParameter(cmd, "@CPY_ID", cpyId);

            // dt starts null and is filled through the ref argument, and the returned adapter is
            // kept in _dap.
            _dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false);
            return dt;
        }
        /// <summary>
        /// returns a DataView of the macro details with their possible workstations
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DataView GetMacroDetailsWsLinkDataView(int cpyId, ConnectionMsSql cnxObject = null)
        {
            // A fresh query runs on each call, and the view has no filter or sort of its own.
            SP_DataTable dt = GetMacroDetailsWsLinkDataTable(cpyId, cnxObject);
            return new DataView(dt);
        }
    }
}
