/*
 * Extends the Core id repository for feedback production-scheduling entities with four dashboard
 * queries that share one signature: a company id, a start and end date, a WeekContext from
 * ObvaTec.Tools and an optional cancellation token. They differ only in the result row type, whose
 * names tie the rows to project, drawing, phase or job cards. The result types come from the
 * Shipping namespace, not the Scheduling one.
 */
using ObvaTec.Tools;
using ZalneBex.Default.Shipping.FeedbackTypeProductionScheduling;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;

public interface IFeedbackTypeProductionSchedulingRepository : IIdRepository<FeedbackTypeProductionSchedulingEntity>
{
	Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForProjectDashBoardCards>> GetResultProjectForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForDrawingDashBoardCards>> GetResultDrawingForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForPhaseDashBoardCards>> GetResultPhaseForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForJobDashBoardCards>> GetResultJobForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default);
}
