using System.Linq.Expressions;
using ObvaTec.Tools;
using ZalneBex.Core.Mapper;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using ZalneBex.Default.Shipping.FeedbackTypeProductionScheduling;

namespace ZalneBex.Default.SqlData.Entities.Scheduling.FeedbackTypeProductionScheduling;

/// <summary>
/// IFeedbackTypeProductionSchedulingRepository's names joined to the repository's own methods (written against another
/// version of the interface, with the company id last): the four dashboard results are its GetFor...DashBoardCards.
/// </summary>
public partial class FeedbackTypeProductionSchedulingRepository
{
    public Task<FeedbackTypeProductionSchedulingEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default,
        bool tracked = false)
        => Get(ids, tracked);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForProjectDashBoardCards>> GetResultProjectForDashboard(int companyId,
        DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => GetForProjectDashBoardCards(weekNumberContext, startDate, endDate, companyId, cancellationToken);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForDrawingDashBoardCards>> GetResultDrawingForDashboard(int companyId,
        DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => GetForDrawingDashBoardCards(weekNumberContext, startDate, endDate, companyId, cancellationToken);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForPhaseDashBoardCards>> GetResultPhaseForDashboard(int companyId,
        DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => GetForPhaseDashBoardCards(weekNumberContext, startDate, endDate, companyId, cancellationToken);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForJobDashBoardCards>> GetResultJobForDashboard(int companyId,
        DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => GetForJobDashBoardCards(weekNumberContext, startDate, endDate, companyId, cancellationToken);
}

/// <summary>
/// The mapper form the repository's dashboard queries call: MapProperty(x => x.P) binds the property to the result column
/// of its own name (or its Column attribute's), as 037's EntityMapper resolves it.
/// </summary>
internal static class FeedbackTypeProductionSchedulingMapperExtensions
{
    public static EntityMapper<T> MapProperty<T>(this EntityMapper<T> mapper, Expression<Func<T, object>> property)
    {
        mapper.Map(property).To(mapper.GetColumn(property));
        return mapper;
    }
}
