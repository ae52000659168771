using NormeLin;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
  /// <summary>
  /// Column names declared here must match the inventory row's property lookups.
  /// </summary>
  public class LorbeviaInventory_Table : Table<LorbeviaInventory_Row>
  {
    public LorbeviaInventory_Table(SP_DataTable dt) : base(dt) { }

    public LorbeviaInventory_Table() : base() { }

    protected override void SetDescription()
    {
      nomTable = "Estoque";

      this.CreateKey();
      this.CreateStandardColumn();
      // The order and spelling of these names are the contract with LorbeviaInventory_Row.
      this.CreateColumn("itemLoaded", "itemNo", "desc", "tag", "length", "location", "width", "qty", "heatNum", "minQty", "maxQty");
    }
  }
}
