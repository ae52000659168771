/*
 * Keyed collection of stock movements to save, each indexed by its own Id through GetKeyForItem;
 * the interface adds nothing beyond the generic key list.
 */
#region Using

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// StockMovementSaveKeyList interface.
    /// </summary>
    public interface IStockMovementSaveKeyList : IKeyList<int, IStockMovementSave>
    {
    }

    public class StockMovementSaveKeyList : KeyList<int, IStockMovementSave>, IStockMovementSaveKeyList
    {
        protected override int GetKeyForItem(IStockMovementSave stockMovementSave)
        {
            return stockMovementSave.Id;
        }
    }
}
