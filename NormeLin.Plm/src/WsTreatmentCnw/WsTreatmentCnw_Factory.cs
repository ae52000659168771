/*
 * Loads WsTreatmentCnw tables from the PLM main connection by WS_ID, by TRT_ID, by WS_ID through a
 * parameterized SELECT, or in full, and writes edited tables back. Every load stores the data
 * adapter it used in the shared static _DataTableAdapter. Save hands that adapter to SaveTable, so
 * a Save goes through whichever load ran last.
 */
using System;
using System.Data;

namespace NormeLin.Plm.WsTreatmentCnw
{
    public static class WsTreatmentCnw_Factory
    {
        /// <summary>
        /// Shared by every method and replaced by each load, so loading another table before saving
        /// changes which adapter Save uses.
        /// </summary>
        static System.Data.Common.DbDataAdapter _DataTableAdapter;
            
        public static WsTreatmentCnw_Table GetByWsId(int wsId)
        {
            return new WsTreatmentCnw_Table(ConnexionManager.PlmMain.GetSPById("SWT_WsTreatmentCnw_P_BY_WS_ID" , "WS_ID" , wsId , ref _DataTableAdapter));
        }

        public static WsTreatmentCnw_Table GetByWsIdWithoutPrimaryKey(int wsId)
        {
            WsTreatmentCnw_Table tblTmp = GetByWsId(wsId);

            // The key is set first, and then TRT_ID is allowed to hold DBNull, so rows in this
            // table can be kept while TRT_ID is still empty.
            tblTmp.SetPrimaryKey();

            ((DataTable)tblTmp.GetTable()).Columns["TRT_ID"].AllowDBNull = true;

            return tblTmp;
        }

        public static WsTreatmentCnw_Table GetByTrtId(int TRT_ID)
        {
            return new WsTreatmentCnw_Table(ConnexionManager.PlmMain.GetSPById("SWT_WsTreatmentCnw_P_BY_TRT_ID" , "TRT_ID" , TRT_ID , ref _DataTableAdapter));
        }

        public static WsTreatmentCnw_Table GetByWsIdAndTrtId(int wsId, int trtId)
        {
            string query = "";

            query += "SELECT" + Environment.NewLine;
            query += "     MTX_ID," + Environment.NewLine;
            query += "     MTX_FLATNESS," + Environment.NewLine;
            query += "     MTX_FLATNESS_UNIT," + Environment.NewLine;
            query += "     MTX_FLAT_PARALLELISM," + Environment.NewLine;
            query += "     MTX_FLAT_BALANCE," + Environment.NewLine;
            query += "     MTX_EDGE_FLAT," + Environment.NewLine;
            query += "     MTX_EFFECTIVE_WIDTH," + Environment.NewLine;
            query += "     MTX_SURF_FINISH_KODE," + Environment.NewLine;
            query += "     MTX_SURF_FINISH_COATING," + Environment.NewLine;
            query += "     MTX_SURF_FINISH_COATING2," + Environment.NewLine;
            query += "     MTX_BEFORE_MILL," + Environment.NewLine;
            query += "     MTX_EDGE_QUALITY" + Environment.NewLine;
            // The WS_ID value is bound as @pWS_ID below rather than concatenated into the query
            // text.
            query += "FROM P_WS_MATERIAL_GetByWsId(@pWS_ID)";

            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@pWS_ID", System.Data.DbType.Int32, wsId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@TRT_ID", System.Data.DbType.Int32, trtId);

            SP_DataTable dt = null;
            // dt is filled through the ref argument, and the returned adapter replaces the shared
            // one so that a later Save works against this command.
            _DataTableAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new WsTreatmentCnw_Table(dt);
        }

        public static WsTreatmentCnw_Table GetAll()
        {
            return new WsTreatmentCnw_Table(ConnexionManager.PlmMain.GetSPAll("SWT_WsTreatmentCnw" , ref _DataTableAdapter));
        }

        public static void Save(WsTreatmentCnw_Table tblWsTreatmentCnw)
        {
            ConnexionManager.PlmMain.SaveTable(_DataTableAdapter, tblWsTreatmentCnw);
        }
    }
}
