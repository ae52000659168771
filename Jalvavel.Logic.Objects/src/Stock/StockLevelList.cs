/*
 * StockLevelList is a List<StockLevel> exposed through IStockLevelList; its second constructor
 * copies the items of any sequence into a new list, keeping the same item references.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// StockLevelList interface.
    /// </summary>
    public interface IStockLevelList : IList<StockLevel>
    {
    }

    public class StockLevelList
       : List<StockLevel>, IStockLevelList
    {
        #region Constructors

        public StockLevelList()
        { }

        public StockLevelList(IEnumerable<StockLevel> enumerable)
           : base(enumerable)
        { }
        #endregion
    }
}
