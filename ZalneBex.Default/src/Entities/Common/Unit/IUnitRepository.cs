/*
 * Adds to the UnitEntity repository one projection query yielding UnitResults.ForStockArticle
 * rows, with an optional StockArticleFilter that defaults to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Unit;

public interface IUnitRepository : IIdRepository<UnitEntity>
{
  Task<IReadOnlyList<UnitResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
