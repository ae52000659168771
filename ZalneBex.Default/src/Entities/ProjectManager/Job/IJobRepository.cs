/*
 * Adds a JobEntity dashboard query bounded by a company id, a DateTime range and a HashSet of job
 * ids, and its result type lives under JobManager, not ProjectManager.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.ProjectManager.Job;

public interface IJobRepository : IIdRepository<JobEntity>
{
  Task<IReadOnlyList<Entities.JobManager.Job.JobResults.ForDashBoardCards>> GetResultForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate,
    HashSet<int> listJobId,
    CancellationToken cancellationToken = default (CancellationToken));
}
