/*
 * Holds the stock articles to create, update and delete, with each collection started empty in the
 * constructor. Creates sit in a plain list, updates in a StockArticleKeyList, and deletions as a
 * set of int ids.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The debugger shows only the three collection counts, so their contents must be expanded to
    /// inspect.
    /// </summary>
    [DebuggerDisplay("ToCreateList={this.ToCreateList.Count}, ToUpdateList={this.ToUpdateList.Count}, ToDeleteList={this.ToDeleteList.Count}")]
    public class StockArticleManager : IStockArticleManager, IManager<int, IStockArticle, IStockArticleKeyList>
    {
        public List<IStockArticle> ToCreateList { get; set; }

        public IStockArticleKeyList ToUpdateList { get; set; }

        /// <summary>
        /// A set, so marking the same id for deletion twice records it once.
        /// </summary>
        public HashSet<int> ToDeleteList { get; set; }

        public StockArticleManager()
        {
            this.ToCreateList = new List<IStockArticle>();
            this.ToDeleteList = new HashSet<int>();
            this.ToUpdateList = new StockArticleKeyList();
        }
    }
}
