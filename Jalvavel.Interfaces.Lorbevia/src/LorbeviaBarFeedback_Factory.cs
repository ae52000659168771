/*
 * Loads the bar-feedback table through the GetEmtyBarFeedback query and keeps the adapter that
 * produced it in a static field, so that Save can write rows back through that adapter.
 * GetEmptyTable must run before Save, and Dispose releases the adapter.
 */
using NormeLin;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
  public static class LorbeviaBarFeedback_Factory
  {
    private static DbDataAdapter da;

    public static LorbeviaBarFeedback_Table GetEmptyTable()
    {
      try
      {
        DbCommand cmd = ConnectionSQLServer.CurrentConnection.GetCommand(LorbeviaQueries.GetEmtyBarFeedback);
        SP_DataTable spDT = null;

        // An adapter and select command left from an earlier call are disposed before the field is
        // replaced.
        if (da != null)
        {
          if (da.SelectCommand != null)
            da.SelectCommand.Dispose();
          da.Dispose();
        }
        da = ConnectionSQLServer.CurrentConnection.GetSPTableEtDataAdapter(cmd, out spDT);

        // Every column is made writable so that rows can be filled in before Save.
        foreach (DataColumn column in spDT.Columns)
          column.ReadOnly = false;

        return new LorbeviaBarFeedback_Table(spDT);
      }
      catch
      {
        throw;
      }
    }

    public static void Save(LorbeviaBarFeedback_Table tbl)
    {
      // Save uses the adapter from the latest GetEmptyTable call and throws ArgumentNullException
      // when there is no current connection.
      if (ConnectionSQLServer.CurrentConnection != null)
        ConnectionSQLServer.CurrentConnection.SaveTable(da, tbl);
      else
        throw new ArgumentNullException("Conneto ao server MsSql nulo. SalvarLorbeviaBarFeedback_Factory");
    }

    public static void Dispose()
    {
      if (da != null)
        da.Dispose();
    }
  }
}
