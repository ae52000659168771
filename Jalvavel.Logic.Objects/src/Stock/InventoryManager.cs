/*
 * Gathers the pending stock changes for one company: stock articles to create, ids of stock
 * articles in use, and inventory saves to create, update or delete. The constructor sets every
 * collection empty and CompanyId to zero, and CompanyId reads zero until a caller sets it.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System.Collections.Generic;
using System.Diagnostics;
using Stock = Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Shows the company and each collection's count in the debugger, for example CompanyId=3,
    /// InventoryToCreateList=2, so pending work is visible without expanding the object.
    /// </summary>
    [DebuggerDisplay("CompanyId={this.CompanyId}, StockArticleToCreateKeyList={this.StockArticleToCreateKeyList.Count}, UsedStockArticleIdList={this.UsedStockArticleIdList.Count}, InventoryToCreateList={this.InventoryToCreateList.Count}, InventoryToUpdateList={this.InventoryToUpdateList.Count}, InventoryToDeleteList={this.InventoryToDeleteList.Count}")]
    public class InventoryManager : IInventoryManager, ILogicObject
    {
        #region Properties

        public int CompanyId { get; set; }
        public IStockArticleKeyList StockArticleToCreateKeyList { get; set; }
        /// <summary>
        /// A set, so recording the same stock article id twice keeps it once.
        /// </summary>
        public HashSet<int> UsedStockArticleIdList { get; set; }
        public List<IInventorySave> InventoryToCreateList { get; set; }
        /// <summary>
        /// Keyed by InventoryId, unlike InventoryToCreateList, which is a plain list for new
        /// records.
        /// </summary>
        public IInventorySaveKeyList InventoryToUpdateList { get; set; }
        /// <summary>
        /// Holds inventory ids only; because it is a set, a repeated delete request for the same id
        /// adds nothing.
        /// </summary>
        public HashSet<int> InventoryToDeleteList { get; set; }

        #endregion
        #region Constructors

        public InventoryManager() : base()
        {
            CompanyId = 0;
            StockArticleToCreateKeyList = new StockArticleKeyList();
            UsedStockArticleIdList = new HashSet<int>();
            InventoryToCreateList = new List<IInventorySave>();
            InventoryToUpdateList = new InventorySaveKeyList();
            InventoryToDeleteList = new HashSet<int>();
        }

        #endregion


    }
}
