/*
 * Typed row wrapper for inventory. Each property maps to a column of the underlying row and
 * converts the value on read.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using System.Data;

namespace Jalvavel.Interfaces.Lorbevia
{
  /// <summary>
  /// The table also defines minQty and maxQty columns, but this row exposes no property for them.
  /// </summary>
  public class LorbeviaInventory_Row : Row
  {
    /// <summary>
    /// itemld reads and writes the itemLoaded column.
    /// </summary>
    public int itemld { get { return this["itemLoaded"].ToInt32(); } set { this["itemLoaded"] = value; } }
    /// <summary>
    /// Unlike the other string columns, this one passes string.Empty to ToStringValue.
    /// </summary>
    public string itemNo { get { return this["itemNo"].ToStringValue(string.Empty); } set { this["itemNo"] = value; } }
    /// <summary>
    /// description is backed by the desc column.
    /// </summary>
    public string description { get { return this["desc"].ToStringValue(); } set { this["desc"] = value; } }
    public string tag { get { return this["tag"].ToStringValue(); } set { this["tag"] = value; } }
    public double length { get { return this["length"].ToDouble(); } set { this["length"] = value; } }
    public string location { get { return this["location"].ToStringValue(); } set { this["location"] = value; } }
    public double width { get { return this["width"].ToDouble(); } set { this["width"] = value; } }
    public double qty { get { return this["qty"].ToDouble(); } set { this["qty"] = value; } }
    public string heatNum { get { return this["heatNum"].ToStringValue(); } set { this["heatNum"] = value; } }

    public LorbeviaInventory_Row(DataRow dtRow) : base(dtRow) { }

    public LorbeviaInventory_Row(DataTable dt) : base(dt) { }
  }
}
