/*
 * Adds to the FunctionalFamilyEntity repository a projection query returning
 * FunctionalFamilyResults.ForStockArticle rows, and its StockArticleFilter is optional and
 * defaults to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.FunctionalFamily;

public interface IFunctionalFamilyRepository : IIdRepository<FunctionalFamilyEntity>
{
  Task<IReadOnlyList<FunctionalFamilyResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
