using NormeLin;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
  public static class LorbeviaInventory_Factory
  {
    /// <summary>
    /// Replaced on every GetAll call, so Dispose only frees the most recent adapter.
    /// </summary>
    private static DbDataAdapter da;

    public static LorbeviaInventory_Table GetAll()
    {
      DbCommand cmd = null;
      string query = "SELECT * FROM klt_inventario";
      SP_DataTable spDT = null;

      // Runs without a filter and loads the whole inventory table each call.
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
