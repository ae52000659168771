using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Pending creates, updates and deletes of stock articles, by int key.
    /// </summary>
    public interface IStockArticleManager : IManager<int, IStockArticle, IStockArticleKeyList>
    {
    }
}
