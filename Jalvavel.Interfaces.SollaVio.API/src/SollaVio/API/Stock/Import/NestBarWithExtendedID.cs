/*
 * Stores named entries in a collection keyed by ColId, so lookups by that string are direct and
 * each ColId may appear once.
 */
using System.Collections.ObjectModel;
using NormeLin;
namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import {
  internal class NestBarWithExtendedID:ITabNameAndColId {
    public string ColId { get; set; }
    public string Name { get; set; }
  }
  internal class NestBarWithExtendedIDList:KeyedCollection<string, NestBarWithExtendedID> {
    /// <summary>
    /// Adding a second item with an existing ColId throws.
    /// </summary>
    protected override string GetKeyForItem(NestBarWithExtendedID item) {return item.ColId;}
  }

}
