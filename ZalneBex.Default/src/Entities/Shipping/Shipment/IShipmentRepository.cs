/*
 * Extends the Core id repository for shipments with a dashboard query by company and date range,
 * whose result type comes from the ZalneBex.Default.Shipping.Shipment namespace.
 */
using ZalneBex.Default.Shipping.Shipment;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Shipping.Shipment;

public interface IShipmentRepository : IIdRepository<ShipmentEntity>
{
	Task<IReadOnlyList<ShipmentResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default);
}
