/*
 * Extends the Core id repository for carriages with a dashboard query taking a company id and a
 * start and end date.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Shipping.Carriage;

public interface ICarriageRepository : IIdRepository<CarriageEntity>
{
	Task<IReadOnlyList<CarriageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default);
}
