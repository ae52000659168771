/*
 * Functional family data service that adds, to the id-based lookups, results keyed by id and
 * shaped for stock articles, optionally narrowed by a stock article filter.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

public interface IDbFunctionalFamilyService : IDbIdDomainService<FunctionalFamilyEntity, FunctionalFamilyLink>
{
    public Task<Result<IReadOnlyDictionary<int, FunctionalFamilyResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default);
}
