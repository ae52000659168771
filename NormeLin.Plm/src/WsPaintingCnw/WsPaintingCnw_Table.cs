/*
 * Defines the workstation/painting link table and a static factory that loads it, either through
 * stored procedures or through a built INSERT ... SELECT, and saves it back. Every loader passes
 * the same static adapter by ref, so Save uses whichever adapter the most recent load stored. A
 * table should therefore be saved before any other load runs in this factory. The table's
 * GoFactorySave override routes its save to that factory method.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base;

namespace NormeLin.Plm.WsPaintingCnw
{
    public class WsPaintingCnw_Table : Table<WsPaintingCnw_Row>
    {
        public const string WS_ID = "WS_ID";
        public const string PNT_ID = "PNT_ID";
        public const string WPC_CNW = "WPC_CNW";
        #region Constructeurs
        /// <summary>
        /// No single id column is used; rows are keyed by the WS_ID and PNT_ID pair declared in
        /// SetDescription.
        /// </summary>
        public WsPaintingCnw_Table(SP_DataTable dt) : base(dt) => sChampId = "";
        public WsPaintingCnw_Table() => sChampId = "";

        #endregion

        #region methodes

        protected override void SetDescription()
        {
            nomTable = "Postes / peintures";
            sChampId = "";
            base.CreateColumn("PNT_ID");
            base.CreateKey("WS_ID", "PNT_ID");
            base.CreateStandardColumn("WS_ID","WS_COD", "WS_DES", "WPC_CNW");
        }
        protected override void GoFactorySave()
        {
            WsPaintingCnw_Factory.Save(this);
        }
        #endregion
    }

    public static class WsPaintingCnw_Factory
    {
        /// <summary>
        /// Each loader below overwrites this and Save reads it, so it always holds the adapter of
        /// the latest load.
        /// </summary>
        static DbDataAdapter daoWsPaintingCnw;

        public static WsPaintingCnw_Table GetByWsId(int wsId)
        {
            using SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("WsPaintingCnw_GET_BY_WS_ID", "WS_ID", wsId, ref daoWsPaintingCnw);
            return new WsPaintingCnw_Table(dt);
        }

        /// <summary>
        /// Loads by workstation, calls SetPrimaryKey on the result, then lets the PNT_ID column
        /// hold DBNull so rows without a painting can be added. Such rows still report the missing
        /// painting through the row's Error.
        /// </summary>
        public static WsPaintingCnw_Table GetByWsIdWithoutPrimaryKey(int wsId)
        {
            WsPaintingCnw_Table tbl = GetByWsId(wsId);
            tbl.SetPrimaryKey();
            tbl.GetTable().Columns["PNT_ID"].AllowDBNull = true;
            return tbl;
        }
        public static WsPaintingCnw_Table GetByPntId(int PNT_ID)
        {
            using SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("WsPaintingCnw_GET_BY_PNT_ID", "PNT_ID", PNT_ID, ref daoWsPaintingCnw);
            return new WsPaintingCnw_Table(dt);
        }

        public static WsPaintingCnw_Table GetByWsIdAndPntId(int wsId, int pntId)
        {
            var dt = default(SP_DataTable);
            try
            {
                DbCommand cd = null;
                string req = "";
                req = req + "INSERT INTO main.WS_PAINTING_CNW" + Environment.NewLine;
                req = req + "SELECT @WS_ID, PNT_ID, 1 ,PNT_ORD " + Environment.NewLine;
                req = req + "FROM " + Environment.NewLine;
                req = req + "(" + Environment.NewLine;
                req = req + "	SELECT DISTINCT " + Environment.NewLine;
                req = req + "	PNT.PNT_ID," + Environment.NewLine;
                req = req + "	PNT.PNT_ORD" + Environment.NewLine;
                req = req + "	FROM main.PRF_OPR AS OPR " + Environment.NewLine;
                req = req + "	INNER JOIN main.PAINTING AS PNT ON (OPR.PNT_ID= PNT.PNT_ID)" + Environment.NewLine;
                req = req + "	WHERE OPR.IS_PNT IS TRUE" + Environment.NewLine;
                req = req + "	AND OPR.IS_CNW IS TRUE" + Environment.NewLine;
                req = req + "	AND OPR.WS_ID = @WS_ID" + Environment.NewLine;
                req = req + "	AND PNT.PNT_ID NOT IN (SELECT PNT_ID FROM main.WS_PAINTING_CNW WHERE WS_ID = @WS_ID)" + Environment.NewLine;
                req = req + "	AND PNT.PNT_ID = @PNT_ID" + Environment.NewLine;
                req = req + ") " + Environment.NewLine;
                cd = ConnexionManager.PlmMain.GetCommand(req);
                ConnexionManager.PlmMain.AddParameter(cd, "WS_ID", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(cd, "PNT_ID", DbType.Int32, pntId);
                daoWsPaintingCnw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cd, ref dt);
            }
            catch (Exception)
            {

                throw;
            }

            return new WsPaintingCnw_Table(dt);
        }

        public static WsPaintingCnw_Table GetAll()
        {
            return new WsPaintingCnw_Table(ConnexionManager.PlmMain.GetSPAll("WsPaintingCnw_GET_ALL", ref daoWsPaintingCnw));
        }

        public static void Save(WsPaintingCnw_Table tblWsPaintingCnw)
        {
            ConnexionManager.PlmMain.SaveTable(daoWsPaintingCnw, tblWsPaintingCnw);
        }
    }
}
