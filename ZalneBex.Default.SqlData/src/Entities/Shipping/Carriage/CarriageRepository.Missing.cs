using ZalneBex.Default.Entities.Shipping.Carriage;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Carriage;

/// <summary>
/// ICarriageRepository's names joined to the repository's own methods (written against another version of the
/// interface): the dashboard result is its GetForDashBoardCards.
/// </summary>
public partial class CarriageRepository
{
    public Task<CarriageEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<CarriageEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIds(ids, tracked);

    public Task<IReadOnlyList<CarriageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate,
        CancellationToken cancellationToken = default)
        => GetForDashBoardCards(companyId, startDate, endDate, cancellationToken);
}
