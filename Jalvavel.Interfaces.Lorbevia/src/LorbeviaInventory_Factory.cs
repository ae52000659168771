/*
 * Reads every row of klt_inventario into an inventory table. The adapter is kept in a static field
 * that each GetAll call replaces and that Dispose releases.
 */
using NormeLin;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
  public static class LorbeviaInventory_Factory
  {
    /// <summary>
    /// Each GetAll disposes the previous one before replacing it, and Dispose frees the last.
    /// </summary>
    private static DbDataAdapter da;

    public static LorbeviaInventory_Table GetAll()
    {
      DbCommand cmd = null;
      string query = "SELECT * FROM klt_inventario";
      SP_DataTable spDT = null;

      if (da != null)
      {
        if (da.SelectCommand != null)
          da.SelectCommand.Dispose();
        da.Dispose();
      }
      // GetAdapter fills spDT, passed by ref, and that table is then wrapped as the result.
      da = ConnectionSQLServer.CurrentConnection.GetAdapter(cmd = ConnectionSQLServer.CurrentConnection.GetCommand(query), ref spDT);

      return new LorbeviaInventory_Table(spDT);
    }

    public static void Dispose()
    {
      if (da != null)
        da.Dispose();
    }
  }
}
