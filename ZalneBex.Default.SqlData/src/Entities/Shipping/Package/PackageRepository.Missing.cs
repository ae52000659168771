using ZalneBex.Default.Entities.Shipping.Package;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Package;

/// <summary>
/// IPackageRepository's names joined to the repository's own methods (written against another version of the
/// interface): the dashboard result is its GetForDashBoard.
/// </summary>
public partial class PackageRepository
{
    public async Task<PackageEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await GetById(id, tracked, cancellationToken);

    public Task<IReadOnlyList<PackageEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIds(ids, tracked);

    public Task<IReadOnlyList<PackageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate,
        CancellationToken cancellationToken = default)
        => GetForDashBoard(companyId, startDate, endDate, cancellationToken);
}
