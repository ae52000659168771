/*
 * Declares unit data access on the shared id-based domain service. It adds a listing by active
 * state, a stock-article lookup, and batch add and update of links. For those two writes it also
 * provides asynchronous entity preparation from a domain unit.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Units;

public interface IDbUnitService : IDbIdDomainService<UnitEntity, UnitLink>
{
    /// <summary>
    /// The nullable isActive has no default, so callers must pass true, false or null explicitly.
    /// </summary>
    Task<Result<IReadOnlyList<UnitLink>>> GetAll(bool? isActive, CancellationToken cancellationToken = default);
    Task<Result<IReadOnlyDictionary<int, UnitResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = default, CancellationToken cancellationToken = default);
    Task<Result<IReadOnlyList<UnitLink>>> Add(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken = default);
    Task<Result<IReadOnlyList<UnitLink>>> Update(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken = default);

    Task<Result<PreparedEntity<UnitEntity>>> PrepareUnitEntityForAdd(
        NormeLin.Units.Unit unitToPrepare,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// The caller supplies the already loaded existing unit entities along with the target id.
    /// </summary>
    Task<Result<PreparedEntity<UnitEntity>>> PrepareUnitEntityForUpdate(
        NormeLin.Units.Unit unitToPrepare,
        int id,
        IReadOnlyList<UnitEntity> existingUnitList,
        CancellationToken cancellationToken = default);
}
