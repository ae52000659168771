using System.Collections.Generic;
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Manager of inventory object
    /// </summary>
    public interface IInventoryManager : ILogicObject
    {
        /// <summary>
        /// Company the inventory lines belong to.
        /// </summary>
        int CompanyId { get; set; }

        /// <summary>
        /// List of stock articles wich will be inserted
        /// </summary>
        IStockArticleKeyList StockArticleToCreateKeyList { set; get; }

        /// <summary>
        /// List of stock articles ids wich will be used
        /// </summary>
        HashSet<int> UsedStockArticleIdList { set; get; }

        /// <summary>
        /// List of inventoryies need to reserve stocks
        /// </summary>
        List<IInventorySave> InventoryToCreateList { set; get; }

        /// <summary>
        /// List of inventoryies need to update stocks
        /// </summary>
        IInventorySaveKeyList InventoryToUpdateList { set; get; }

        /// <summary>
        /// List of inventoryies need to remove reservated stocks
        /// </summary>
        HashSet<int> InventoryToDeleteList { set; get; }
    }
}
