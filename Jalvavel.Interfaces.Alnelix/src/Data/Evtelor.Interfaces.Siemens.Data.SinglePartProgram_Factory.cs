/*
 * Reads rows of xplm.SinglePartProgram through the shared ConnectionSQLServer.CurrentConnection
 * and writes changes back. GetById builds the query, gets a filled table and a data adapter, and
 * keeps the adapter in a static field. Save hands that adapter to SaveTable. A load must therefore
 * run before Save, and Save always uses the adapter from the most recent load, whichever table
 * that load produced.
 */
using NormeLin;
using System;
using System.Data.Common;
using Jalvavel.Interfaces.Alnelix.Base;


namespace Jalvavel.Interfaces.Alnelix.Data
{
    public static class SinglePartProgram_Factory
    {
        #region Private Field

        /// <summary>
        /// Shared by all callers and overwritten on every GetById or GetEmptyTable call.
        /// </summary>
        private static DbDataAdapter da = null;

        #endregion

        /// <summary>
        /// récupérer les programmes par l'ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SinglePartProgram_Table GetById(long id)
        {
            try
            {
                string Sql = @"
                SELECT
                spp.* 
                FROM 
	                xplm.SinglePartProgram spp
                WHERE spp.ID = @ID
                ";

                DbCommand cmd = ConnectionSQLServer.CurrentConnection.GetCommand(Sql);

                SP_DataTable dt = null;

                SinglePartProgram_Factory.da = ConnectionSQLServer.CurrentConnection.GetSPTableEtDataAdapter(cmd, out dt);

                ConnectionSQLServer.CurrentConnection.AddInt64Parameter(cmd, "ID", id);

                return new SinglePartProgram_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Récupérer une nouvelle table.
        /// </summary>
        /// <returns></returns>
        public static SinglePartProgram_Table GetEmptyTable()
        {
            // Loads the schema by asking for ID -1, which yields an empty table only as long as no
            // row has that ID.
            return SinglePartProgram_Factory.GetById(-1);
        }


        /// <summary>
        /// Aller appeler la routine de sauvegarde dans le data adapter courant.
        /// </summary>
        /// <param name="tbl"></param>
        public static void Save(SinglePartProgram_Table tbl)
        {
            // Without a connection this throws, and the message is passed as the parameter-name
            // argument of ArgumentNullException.
            if (ConnectionSQLServer.CurrentConnection != null)
            {
                ConnectionSQLServer.CurrentConnection.SaveTable(SinglePartProgram_Factory.da, tbl);
            }
            else
            {
                throw new ArgumentNullException("Connection not initialized.");
            }
        }
    }
}
