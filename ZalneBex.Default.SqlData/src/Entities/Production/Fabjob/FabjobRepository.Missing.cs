using ZalneBex.Core.Mapper;
using ZalneBex.Default.Entities.Production.Fabjob;

namespace ZalneBex.Default.SqlData.Entities.Production.Fabjob;

/// <summary>
/// IFabjobRepository's names joined to the repository's own methods (written against another version of the
/// interface): the dashboard result is its GetForDashBoardCards.
/// </summary>
public partial class FabjobRepository
{
    public Task<FabjobEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => GetById(id, tracked, cancellationToken);

    public Task<IReadOnlyList<FabjobEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIds(ids, tracked);

    public Task<IReadOnlyList<FabjobResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate,
        CancellationToken cancellationToken = default)
        => GetForDashBoardCards(companyId, startDate, endDate, cancellationToken);

    /// <summary>
    /// The dashboard rows are read by column name and only feed the read-only cards, so they are mapped without change
    /// tracking, as the carriage dashboard's rows are.
    /// </summary>
    private static void ConfigureDashboardRowMapper(EntityMapper<DashboardCardRow> mapper) => mapper.DoNotTrack();
}
