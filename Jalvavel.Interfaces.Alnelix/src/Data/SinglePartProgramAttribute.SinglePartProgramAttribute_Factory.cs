/*
 * Gets an empty xplm.SinglePartProgramAttribute table and saves its rows back through the shared
 * connection. GetEmptyTable keeps the data adapter it receives in a static field, and Save uses
 * that adapter, so GetEmptyTable must run first. Unlike the program factory, a failed load throws
 * instead of returning null.
 */
using NormeLin;
using System;
using System.Data.Common;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
    public static class SinglePartProgramAttribute_Factory
    {
        
        /// <summary>
        /// Each GetEmptyTable call replaces this adapter, so Save always uses the one from the
        /// latest call.
        /// </summary>
        private static DbDataAdapter da = null;


        public static SinglePartProgramAttribute_Table GetEmptyTable()
        {
            try
            {
                // The condition 0=1 matches no row, so only the column layout is returned, ready
                // for new rows.
                string vsql = @"

                SELECT
                SinglePartProgramAttribute.* 
                FROM 
	                xplm.SinglePartProgramAttribute
                where 0=1

                ";
                DbCommand cmd = ConnectionSQLServer.CurrentConnection.GetCommand(vsql);

                SP_DataTable dt = null;
                SinglePartProgramAttribute_Factory.da = ConnectionSQLServer.CurrentConnection.GetSPTableEtDataAdapter(cmd, out dt);



                return new SinglePartProgramAttribute_Table(dt);
            }
            catch
            {
                // Any failure, including no current connection, is passed on to the caller as an
                // exception.
                throw;
            }
        }


        public static void Save(SinglePartProgramAttribute_Table tbl)
        {
            // Throws when there is no current connection; otherwise saves the table with the
            // stored adapter.
            if (ConnectionSQLServer.CurrentConnection != null)
            {
                ConnectionSQLServer.CurrentConnection.SaveTable(da, tbl);
            }
            else
            {
                throw new ArgumentNullException("Connection not initialized.");
            }
        }
    }
}
