/*
 * Extends the Core id repository for projects with one dashboard query, filtered by company, a
 * start and end date, and a set of project ids.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.ProjectManager.Project;

public interface IProjectRepository : IIdRepository<ProjectEntity>
{
	Task<IReadOnlyList<ProjectResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listProjectId, CancellationToken cancellationToken = default);
}
