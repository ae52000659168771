using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Shipping.Shipment;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Shipment;

/// <summary>
/// IShipmentRepository's names joined to the repository's own Get overloads (written against another version of the
/// interface): by id, by ids, and the dashboard result by company and period.
/// </summary>
public partial class ShipmentRepository
{
    public Task<ShipmentEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<ShipmentEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(ids, tracked);

    public Task<IReadOnlyList<ShipmentResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate,
        CancellationToken cancellationToken = default)
        => Get(companyId, startDate, endDate, cancellationToken);
}
