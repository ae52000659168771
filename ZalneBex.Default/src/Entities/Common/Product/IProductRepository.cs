/*
 * Adds to the ProductEntity repository one projection query yielding
 * ProductResults.ForStockArticle rows, with an optional StockArticleFilter that defaults to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Product;

public interface IProductRepository : IIdRepository<ProductEntity>
{
  Task<IReadOnlyList<ProductResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
