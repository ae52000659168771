/*
 * Adds to the PaintingEntity repository one projection query yielding
 * PaintingResults.ForStockArticle rows, with an optional StockArticleFilter that defaults to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Painting;

public interface IPaintingRepository : IIdRepository<PaintingEntity>
{
  Task<IReadOnlyList<PaintingResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
