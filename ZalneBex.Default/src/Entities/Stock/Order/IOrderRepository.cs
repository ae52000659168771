/*
 * Extends the Core id repository for orders with a dashboard query by company and date range,
 * importing the OrderManager.Order namespace for its types.
 */
using ZalneBex.Default.Entities.OrderManager.Order;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Stock.Order;

public interface IOrderRepository : IIdRepository<OrderEntity>
{
	Task<IReadOnlyList<OrderResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default);
}
