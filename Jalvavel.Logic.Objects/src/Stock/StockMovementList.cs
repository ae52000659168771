/*
 * StockMovementList is a List<StockMovement> exposed through IStockMovementList; the second
 * constructor copies a sequence's items into a new list, keeping the same StockMovement
 * references.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// StockMovementList interface.
    /// </summary>
    public interface IStockMovementList : IList<StockMovement>
    {
    }

    public class StockMovementList
       : List<StockMovement>, IStockMovementList
    {
        #region Constructors

        public StockMovementList()
        { }

        public StockMovementList(IEnumerable<StockMovement> enumerable)
           : base(enumerable)
        { }
        #endregion
    }
}
