/*
 * Keys purchase request saves by their Id within the shared KeyList base.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// PurchaseRequestSaveKeyList interface.
    /// </summary>
    public interface IPurchaseRequestSaveKeyList : IKeyList<int, IPurchaseRequestSave>
    {
    }

    public class PurchaseRequestSaveKeyList : KeyList<int, IPurchaseRequestSave>, IPurchaseRequestSaveKeyList
    {
        protected override int GetKeyForItem(IPurchaseRequestSave purchaseRequestSave)
        {
            return purchaseRequestSave.Id;
        }

        /// <summary>
        /// This read-only indexer is reached only through the IKeyList interface and returns
        /// whatever the base indexer finds for the key.
        /// </summary>
        IPurchaseRequestSave IKeyList<int, IPurchaseRequestSave>.this[int key]
        {
            get { return base[key]; }
        }
    }
}
