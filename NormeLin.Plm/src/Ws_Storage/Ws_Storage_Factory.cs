/*
 * Loads workshop storage data for a mef, a workshop or a company, and writes edited tables back.
 * The loads that return a table and Save share the static adapterWsStorage. Each load can replace
 * it, and Save writes through whatever adapter is held at that moment, so a table should be saved
 * before another load replaces the adapter it needs.
 */
namespace NormeLin.Plm.Ws_Storage
{
    public static class Ws_Storage_Factory
    {
        private static System.Data.Common.DbDataAdapter adapterWsStorage;

        public static System.Data.Common.DbDataReader GetReaderWsStockageForMef(int mefId)
        {
            // The mef id is an int, so its decimal text goes into the query as is. The inner joins
            // drop lines that have no matching STR, PCE, WS, storage or ORG row, and nothing here
            // closes the returned reader.
            string sSql = "";

            sSql += "SELECT" + System.Environment.NewLine;
            sSql += "MEF_LIG.MEF_LIG_STR_OBL," + System.Environment.NewLine;
            sSql += "STR.STR_NOM," + System.Environment.NewLine;
            sSql += "ORG.ORG_NOM AS LOCLIB" + System.Environment.NewLine;
            sSql += "FROM" + System.Environment.NewLine;
            sSql += "MEF_LIG" + System.Environment.NewLine;
            sSql += "INNER JOIN STR ON MEF_LIG.STR_ID = STR.STR_ID" + System.Environment.NewLine;
            sSql += "INNER JOIN PCE ON MEF_LIG.PCE_ID_CMP = PCE.PCE_ID" + System.Environment.NewLine;
            sSql += "INNER JOIN WS ON MEF_LIG.WS_ID = WS.WS_ID" + System.Environment.NewLine;
            sSql += "INNER JOIN WS_STOCKAGE ON WS_STOCKAGE.WS_ID = WS.WS_ID" + System.Environment.NewLine;
            sSql += "INNER JOIN ORG ON WS_STOCKAGE.LOC_ID = ORG.ORG_ID" + System.Environment.NewLine;
            sSql += "WHERE" + System.Environment.NewLine;
            sSql += "MEF_LIG.MEF_ID = " + mefId.ToString() + System.Environment.NewLine;
            sSql += "ORDER BY" + System.Environment.NewLine;
            sSql += "MEF_LIG.MEF_LIG_STR_OBL";

            return ConnexionManager.PlmMain.GetReader(sSql);
        }

        /// <summary>
        /// TABLEAU DES LOCALISATIONS D'UN WORKSHOP
        /// </summary>
        public static Ws_Storage_Table GetByWsId(int wsId)
        {
            // The adapter is passed by ref so the stored procedure call can store the one it used
            // for later saves.
            return new Ws_Storage_Table(
                        ConnexionManager.PlmMain.GetSPById("SP_SELECT_WSSTOCKAGE_WS",
                        "WS_ID",
                        wsId,
                        ref  adapterWsStorage,
                        "")
                    );
        }

        public static Ws_Storage_Table GetByCpyId(int cpyId)
        {
            NormeLin.SP_DataTable dt = null;
            System.Data.Common.DbCommand cmd;
            string sSql = "";

            // TOP 1000 together with the ORDER BY keeps the first 1000 rows by STR_ID, and only
            // workshops whose WS_OBS is 'N' are included.
            sSql += "SELECT TOP 1000" + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.WSS_ID," + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.WS_ID," + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.STR_ID," + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.LOC_ID" + System.Environment.NewLine;
            sSql += "FROM" + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE" + System.Environment.NewLine;
            sSql += "    INNER JOIN WS ON" + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.WS_ID = WS.WS_ID" + System.Environment.NewLine;
            sSql += "WHERE" + System.Environment.NewLine;
            sSql += "    WS.CPY_ID = @CPY_ID " + System.Environment.NewLine;
            sSql += "    AND WS.WS_OBS = 'N'" + System.Environment.NewLine;
            sSql += "ORDER BY" + System.Environment.NewLine;
            sSql += "    WS_STOCKAGE.STR_ID" + System.Environment.NewLine;

            // This load goes through ConnexionManager.Default while Save goes through PlmMain; the
            // adapter returned here replaces the shared one.
            cmd = ConnexionManager.Default.GetCommand(sSql);
            ConnexionManager.Default.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
            adapterWsStorage = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Ws_Storage_Table(dt);
        }

        public static void Save(Ws_Storage_Table tblWsStorage)
        {
            // Uses the shared adapter rather than one tied to the table, so it writes with the
            // adapter from the latest load.
            ConnexionManager.PlmMain.SaveTable(adapterWsStorage, tblWsStorage);
        }
    }
}
