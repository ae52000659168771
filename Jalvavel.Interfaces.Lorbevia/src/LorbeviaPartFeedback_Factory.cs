/*
 * Builds and saves LorbeviaPartFeedback tables through CurrentConnection. GetEmptyTable loads an
 * empty table and keeps its adapter in a static field, and Save writes the table back through that
 * same adapter. GetEmptyTable must therefore be called before Save.
 */
using System;
using System.Data;

namespace Jalvavel.Interfaces.Lorbevia
{
    public static class LorbeviaPartFeedback_Factory
	{
        /// <summary>
        /// Only one adapter is held at a time; each GetEmptyTable call replaces it, so Save uses
        /// the adapter from the latest call.
        /// </summary>
        private static System.Data.Common.DbDataAdapter da;

		public static LorbeviaPartFeedback_Table GetEmptyTable()
		{
            try
            {
                System.Data.Common.DbCommand cmd;
                NormeLin.SP_DataTable dt = null;
                cmd = ConnectionSQLServer.CurrentConnection.GetCommand("[dbo].[LorbeviaPartFeedback_GetEmptyTable]");
                // The previous adapter and its select command are disposed before they are
                // replaced.
                if (da != null)
                {
                    if (da.SelectCommand != null)
                        da.SelectCommand.Dispose();
                    da.Dispose();
                }
                da = ConnectionSQLServer.CurrentConnection.GetSPTableEtDataAdapter(cmd, ref dt);
                // Every column is made writable so callers can fill the rows of the returned
                // table.
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.ReadOnly = false;
                }
                return new LorbeviaPartFeedback_Table(dt);
            } catch { throw; }
		}

		public static void Save(LorbeviaPartFeedback_Table tbl)
		{
            if (ConnectionSQLServer.CurrentConnection != null)
                ConnectionSQLServer.CurrentConnection.SaveTable(da, tbl);
            else
                throw new System.ArgumentNullException("LorbeviaPartFeedback_Factory.Save : CurrentConnection");
		}

        public static void Dispose()
        {
            if (da != null)
                da.Dispose();
        }
	}
} 
