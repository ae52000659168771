/*
 * Extends the Core id repository for packages with a dashboard query taking a company id and a
 * start and end date.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Shipping.Package;

public interface IPackageRepository : IIdRepository<PackageEntity>
{
	Task<IReadOnlyList<PackageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default);
}
