/*
 * A keyed collection of stock articles, looked up by article Id and exposed through
 * IStockArticleKeyList.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// StockArticleKeyList interface.
    /// </summary>
    public interface IStockArticleKeyList : IKeyList<int, IStockArticle>
    {
    }

    public class StockArticleKeyList : KeyList<int, IStockArticle>, IStockArticleKeyList
    {
        /// <summary>
        /// The explicit interface indexer only forwards to the base indexer.
        /// </summary>
        IStockArticle IKeyList<int, IStockArticle>.this[int key] => base[key];

        protected override int GetKeyForItem(IStockArticle stockArticle)
        {
            return stockArticle.Id;
        }
    }
}
