/*
 * Loads, fills, counts, clears and saves PART_PB_TOOL data through the PlmMain connection. Each
 * loader and SetAll stores its adapter in one static field that Save reuses, so a table should be
 * saved before another load replaces the adapter. Unlike the other loaders, GetByComId does not
 * let exceptions reach the caller.
 */
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.PartPbTool
{
    // Accessible par Factory sur les Tables spécifiques
    public static class PartPbTool_Factory
    {
        /// <summary>
        /// Overwritten by GetAll, GetByPceId, GetByComId and SetAll; read only by Save.
        /// </summary>
        private static DbDataAdapter da;

        public static PartPbTool_Table GetAll()
        {
            return new PartPbTool_Table(ConnexionManager.PlmMain.GetSPAll("spGetAll_PartPbTool_Table", ref da));
        }

        public static PartPbTool_Table GetByPceId(int PCE_ID)
        {
            return new PartPbTool_Table(ConnexionManager.PlmMain.GetSPById("spGetByPceId_PartPbTool_Table", "PCE_ID", PCE_ID, ref da));
        }

        public static PartPbTool_Table GetByComId(int comId)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;
            PartPbTool_Table tbl=null;

            try
            {
                string query = "spSelTool_FromComId";

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "COM_ID", comId);

                // dt is passed by ref here; the adapter returned replaces the shared one before
                // the table is wrapped.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                tbl = new PartPbTool_Table(dt);

            }
            catch (System.Exception ex)
            {
                // Any failure is logged and null is returned, so callers must check for null.
                Log.WriteLog(ex);
                tbl = null;
            }

            return tbl;
        }

        /// <summary>
        /// Reloads all rows into an existing table instead of creating one, and resets the shared
        /// adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("spGetAll_PartPbTool_Table", ref da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("spDelAll_PartPbTool_Table");
        }

        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_PB_TOOL");
        }

        public static void Save(PartPbTool_Table tblPartPbTool)
        {
            ConnexionManager.PlmMain.SaveTable(da, tblPartPbTool);
        }

    }
}
