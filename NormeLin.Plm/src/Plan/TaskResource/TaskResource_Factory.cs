/*
 * Loads rows of PriroBex_Tsk_Rsc_L into TaskResource_Table objects (the whole table, the rows of
 * one task, the rows linked to a production launch, or no rows) and writes edited tables back.
 * Every loader stores the data adapter it used in the single static adaptor field, and Save passes
 * that same adapter to SaveTable. Calls must therefore go load, then save. If another load runs in
 * between, the table is saved through the adapter of that later query.
 */
namespace NormeLin.Plm.Plan.TaskResource
{
    using System;
    using System.Data;
    using System.Data.Common;

    public static class TaskResource_Factory
    {
        /// <summary>
        /// Adaptor du champ.
        /// </summary>
        private static DbDataAdapter adaptor;
        
        /// <summary>
        /// Get all data.
        /// </summary>
        /// <returns>Donnée de la BD.</returns>
        public static TaskResource_Table GetAll()
		{
			// GetSPAll receives the adaptor by reference, so after this call the field holds the
			// adapter for the whole-table query.
			return new TaskResource_Table(ConnexionManager.PlmMain.GetSPAll("PriroBex_Tsk_Rsc_L", ref adaptor));
        }
        
        /// <summary>
        /// Get the data of a task.
        /// </summary>
        /// <returns>Donnée de la BD.</returns>
        public static TaskResource_Table GetByTskId(int TskId)
        {
            // Any exception raised while building or running the query is swallowed, and the
            // caller gets null instead of a table, so callers must check for null. GetByPlpId and
            // GetEmpty have no such guard.
            try
            {                
                DbCommand command;
                string   sCommand = " SELECT * "+Environment.NewLine;
                sCommand += " FROM PriroBex_Tsk_Rsc_L "+Environment.NewLine;
                sCommand += " WHERE (TSK_ID = @TSK_ID) "+Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(sCommand);

                // The task id is passed as a typed Int32 parameter rather than being pasted into
                // the SQL text.
                ConnexionManager.PlmMain.AddParameter(command, "@TSK_ID", DbType.Int32, TskId);

                SP_DataTable dt = null;
                // The returned adapter replaces the shared one, so a later Save writes through
                // this single-task query.
                adaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);

                return new TaskResource_Table(dt);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Get the data of a production launch.
        /// </summary>
        /// <returns>Donnée de la BD.</returns>
        public static TaskResource_Table GetByPlpId(int PlpId)
        {
            SP_DataTable    dt = null;
            DbCommand       command;

            string   sCommand = string.Empty;
            // Each branch lists one id column over the production lines of the launch, so it yields
            // one value per line; the outer join keeps task rows whose TSK_ID
            // equals any of those ids.
            sCommand += " SELECT DISTINCT TENID.* " + Environment.NewLine;
            sCommand += " FROM " + Environment.NewLine;
            // TA1 holds (ID, TYPE) pairs. UNION drops duplicate pairs, so two production lines of
            // the launch that both name TNT_ID 7 give a single (7, 'TNT_ID') row.
            sCommand += " (SELECT PL_M.TNT_ID AS ID, 'TNT_ID' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) " + Environment.NewLine;
            sCommand += " UNION " + Environment.NewLine;
            sCommand += " SELECT PL_M.PRF_TENSION AS ID, 'PRF_TENSION' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) " + Environment.NewLine;
            sCommand += " UNION " + Environment.NewLine;
            sCommand += " SELECT PL_M.PLS_CMB_ID AS ID, 'PLS_CMB_ID' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) " + Environment.NewLine;
            sCommand += " UNION " + Environment.NewLine;
            sCommand += " SELECT PL_M.CS_ID AS ID, 'CS_ID' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) " + Environment.NewLine;
            sCommand += " UNION " + Environment.NewLine;
            sCommand += " SELECT PL_M.PRF_ID AS ID, 'PRF_ID' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) " + Environment.NewLine;
            sCommand += " UNION " + Environment.NewLine;
            sCommand += " SELECT PL_M.PL_ID AS ID, 'PL_ID' as TYPE " + Environment.NewLine;
            sCommand += " FROM PRIROBEX_PROD_LAUNCH_L PL_L INNER JOIN " + Environment.NewLine;
            sCommand += " PRIROBEX_PROD_M PL_M ON PL_L.PL_ID = PL_M.PL_ID " + Environment.NewLine;
            sCommand += " WHERE (PL_L.PLP_ID = @PLP_ID) ) As TA1 " + Environment.NewLine;
            sCommand += " LEFT OUTER JOIN " + Environment.NewLine;
            // Every listed CASE branch compares TA1.ID with TSK_ID. An id found under two types,
            // say 7 as both TNT_ID and PRF_ID, therefore matches the same task rows twice, and
            // SELECT DISTINCT TENID.* keeps each such row once.
            sCommand += " PriroBex_Tsk_Rsc_L As TENID ON TA1.ID=(CASE " + Environment.NewLine;
            sCommand += "    WHEN TA1.TYPE='TNT_ID' THEN TENID.TSK_ID             " + Environment.NewLine;
            sCommand += "    WHEN TA1.TYPE='PRF_TENSION' THEN TENID.TSK_ID             " + Environment.NewLine;
            sCommand += "    WHEN TA1.TYPE='PLS_CMB_ID' THEN TENID.TSK_ID                                                                                                                                  " + Environment.NewLine;
            sCommand += "    WHEN TA1.TYPE='CS_ID' THEN TENID.TSK_ID                                                                                                                                  " + Environment.NewLine;
            sCommand += "    WHEN TA1.TYPE='PRF_ID' THEN TENID.TSK_ID END) " + Environment.NewLine;
            // Ids with no matching task leave the TENID columns null after the left join. This
            // filter removes those rows, so the result holds only real task-resource rows.
            sCommand += " WHERE (TENID.TSK_ID IS NOT NULL) " + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(sCommand);
            
            // This one parameter value serves all six @PLP_ID occurrences in the union.
            ConnexionManager.PlmMain.AddParameter(command, "@PLP_ID", DbType.Int32, PlpId);

            adaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);

            // The result is renamed to the real table name so the saved rows target
            // PriroBex_Tsk_Rsc_L rather than a name taken from the query.
            dt.TableName = "PriroBex_Tsk_Rsc_L";

            return new TaskResource_Table(dt);
        }

        /// <summary>
        /// Get a empty table.
        /// </summary>
        /// <returns>Donnée de la BD.</returns>
        public static TaskResource_Table GetEmpty()
        {
            SP_DataTable dt = null;
            DbCommand command;
            
            string sCommand = string.Empty;
            // TOP 0 returns the column layout of the table with no rows. The result is an empty
            // table that new rows can be added to and saved through the adapter stored below.
            sCommand += " SELECT TOP 0 * " + Environment.NewLine;
            sCommand += " FROM PriroBex_Tsk_Rsc_L " + Environment.NewLine;
            
            command = ConnexionManager.PlmMain.GetCommand(sCommand);
            adaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);            

            return new TaskResource_Table(dt);            
        }
        
        /// <summary>
        /// Delete all data from the table.
        /// </summary>
        public static void DeleteAll()
		{
			// Unlike the loaders, this does not change the shared adaptor or any table already
			// loaded.
			ConnexionManager.PlmMain.DeleteAll("PriroBex_Tsk_Rsc_L");		
        }
        
        /// <summary>
        /// Return the number of data in the table.
        /// </summary>
        /// <returns>Nb enregistrement.</returns>
        public static int NbEnregistrement()
		{
			// Counts the rows directly in the database, so rows added to a loaded table but not
			// yet saved are not included.
			return ConnexionManager.PlmMain.GetRowCount("PriroBex_Tsk_Rsc_L");
        }
        
        /// <summary>
        /// Save the table.
        /// </summary>
        /// <param name="tblTaskResource">Le table sans les infos.</param>
        public static void Save(TaskResource_Table tblTaskResource)
        {
            // Saves through whichever adapter the most recent loader stored. If no loader has run
            // yet, adaptor is still null.
            ConnexionManager.PlmMain.SaveTable(adaptor, tblTaskResource);
        }
    }
}
