/*
 * Loads SUBASSEMBLY_WELD rows in three ways and saves them back: by weld id through a stored
 * procedure, as an empty item through another procedure, or by PRS_ID through a nested SQL query.
 * Every loader passes or assigns the one static adapter field, and Save hands that same field to
 * SaveTable. What a save writes through therefore depends on the loads that ran before it, so a
 * table should be saved after the load that produced it.
 */
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.SubAssembly_Weld
{
    using cd = SubAssembly_Weld_Table.Description;

    public static class SubAssembly_Weld_Factory
    {
        static DbDataAdapter _adapterSubAssemblyWeld = null;

        public static SubAssembly_Weld_Table GetByWeldId(int weldId)
        {
            return new SubAssembly_Weld_Table(ConnexionManager.PlmMain.GetSPById("PLM.GET_SUBASSEMBLY_WELD_ITEM", "WLD_ID", weldId, ref _adapterSubAssemblyWeld));
        }
        #region GET 


        /// <summary>
        /// Calls the empty-item procedure with SAW_ID set to -1, passing the shared adapter by
        /// reference like GetByWeldId does.
        /// </summary>
        public static SubAssembly_Weld_Table GetSubAssemblyWeldEmpty()
        {
            return new SubAssembly_Weld_Table(ConnexionManager.PlmMain.GetSPById("PLM.GET_SUBASSEMBLY_WELD_EMPTY_ITEM", "SAW_ID", -1, ref _adapterSubAssemblyWeld));
        }

        public static SubAssembly_Weld_Table GetSubAssemblyWeldByPrsId(int prsId)

        {
            SP_DataTable tab = null;
            var nomQuery = "";
            nomQuery += "SELECT * FROM             plm.subassembly_weld_it sawit " + System.Environment.NewLine;
            // Walks inward from PRS_ID. Subassembly items with that PRS_ID give SRP_ID, which
            // matches RPI_ID in subassembly_rp_it to yield PRG_ID. Preassembly PG/PW rows with
            // that PRG_ID give PWP_ID, and subassembly_pw_it maps PWP_ID to WLD_ID. The outer
            // select returns every weld row with one of those WLD_ID values.
            nomQuery += " WHERE (sawit.wld_id IN (         SELECT sapw.wld_id FROM             plm.subassembly_pw_it sapw         WHERE (sapw.pwp_id IN (             SELECT pwp.pwp_id FROM                 solvevan.preassembly_weld_pg_pw_it pwp             WHERE (pwp.prg_id IN (                 SELECT srp.prg_id FROM                     plm.subassembly_rp_it srp,                     plm.subassembly_it srit                 WHERE (((srp.rpi_id = srit.srp_id) AND (srit.prs_id = :Prs_Id))))))))))" + System.Environment.NewLine;

            DbCommand cmd = null;
            cmd = ConnexionManager.PlmMain.GetCommand(nomQuery);
            // Binds prsId to the :Prs_Id placeholder as Int32 instead of splicing it into the SQL
            // text.
            ConnexionManager.PlmMain.AddParameter(cmd, "Prs_Id", DbType.Int32, prsId);

            /* Charger la table SubAssembly_Weld*/
            _adapterSubAssemblyWeld = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);
            // The adapter built for this query has just replaced the shared one, so a later Save
            // goes through it.
            return new SubAssembly_Weld_Table(tab);
        }

        #endregion

        #region SAVE
        public static void Save(SubAssembly_Weld_Table tblSubAssemblyWeld)
        {
            ConnexionManager.PlmMain.SaveTable(_adapterSubAssemblyWeld, tblSubAssemblyWeld);
        }

        #endregion
    }
}
