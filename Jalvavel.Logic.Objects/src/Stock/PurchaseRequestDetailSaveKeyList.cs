/*
 * Stores IPurchaseRequestDetailSave items in a KeyList, taking each item's Id as its key.
 */
namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// PurchaseRequestDetailSaveKeyList interface.
  /// </summary>
  public interface IPurchaseRequestDetailSaveKeyList : IKeyList<int, IPurchaseRequestDetailSave>
  {
  }

  public class PurchaseRequestDetailSaveKeyList : KeyList<int, IPurchaseRequestDetailSave>, IPurchaseRequestDetailSaveKeyList
  {
    protected override int GetKeyForItem(IPurchaseRequestDetailSave purchaseRequestDetailSave)
    {
      return purchaseRequestDetailSave.Id;
    }

    /// <summary>
    /// This explicit interface indexer has only a getter, and that getter passes the key to the
    /// base indexer, so IKeyList callers get read-only lookup by Id.
    /// </summary>
    IPurchaseRequestDetailSave IKeyList<int, IPurchaseRequestDetailSave>.this[int key]
    {
      get { return base[key]; }
    }
  }
}
