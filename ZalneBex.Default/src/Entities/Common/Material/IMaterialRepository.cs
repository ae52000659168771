/*
 * Adds to the MaterialEntity repository one projection query yielding
 * MaterialResults.ForStockArticle rows, narrowed by an optional StockArticleFilter that defaults
 * to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Material;

public interface IMaterialRepository : IIdRepository<MaterialEntity>
{
  Task<IReadOnlyList<MaterialResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
