/*
 * Loads workstation link rows into a WsLink_Table, writes them back, and opens readers on two
 * database views. GetByWsId and GetAll both pass the shared static dataAdapter by ref to the
 * connection helper. Save then hands that same adapter to SaveTable, so it works with whichever
 * adapter the last load left there.
 */
using System.Collections.Generic;
using System.Data.Common;
using C = ValvoNia.Base.DbColumnsConst;
using T = ValvoNia.Base.DbTablesConst;

namespace NormeLin.Plm.WsLink
{
    public static class WsLink_Factory
    {
        /// <summary>
        /// One adapter is shared by every caller, so a later load replaces the adapter that an
        /// earlier load left for Save.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static WsLink_Table GetByWsId(int wsId) { return new WsLink_Table(ConnexionManager.PlmMain.GetSPById(T.WsLink, C.WS_ID, wsId, ref dataAdapter)); }

        public static WsLink_Table GetAll() { return new WsLink_Table(ConnexionManager.PlmMain.GetSPAll(T.WsLink, ref dataAdapter)); }

        public static DbDataReader GetSecondaryExportForWorkstations(List<int> wsIdList)
        {
            string sql = string.Empty;
           
            // An empty list takes the else branch because "in ()" is not valid SQL, while "1=0"
            // returns a reader with no rows.
            if (wsIdList.Count > 0)
            {
                string sIdViewList = string.Empty;
                // The ids are joined with commas: [3, 7] gives "3,7", so the query ends "WS_ID in
                // (3,7)".
                foreach (int wsId in wsIdList)
                {
                    if (sIdViewList != string.Empty)
                    {
                        sIdViewList += ",";
                    }
                    sIdViewList += wsId.ToString();
                    
                }

                sql = sql + "select * from WsView where WS_ID in (" + sIdViewList + ")";


            }
            else
            {
                sql = sql + "select * from WsView where 1=0 ";
                return ConnexionManager.PlmMain.GetReader(sql);
            }


            return ConnexionManager.PlmMain.GetReader(sql);
        }
        public static DbDataReader GetLinkSubContractForMEF(int mefId)
        {
            string sql = string.Empty;
            // MEF_ID is bound as a parameter rather than joined into the SQL text.
            sql = sql + "Select *  from LinkSubContractMefView where MEF_ID = @MEF_ID";
            var cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, C.MEF_ID, mefId);
            return ConnexionManager.PlmMain.GetReader(cmd);

        }

        #region Save

        public static void Save(WsLink_Table tblWsLink)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblWsLink);
        }
        #endregion Save

    }
}
