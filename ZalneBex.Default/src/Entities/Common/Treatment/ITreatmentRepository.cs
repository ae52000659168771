/*
 * Adds to the TreatmentEntity repository one projection query yielding
 * TreatmentResults.ForStockArticle rows, with an optional StockArticleFilter that defaults to
 * null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Treatment;

public interface ITreatmentRepository : IIdRepository<TreatmentEntity>
{
  Task<IReadOnlyList<TreatmentResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
