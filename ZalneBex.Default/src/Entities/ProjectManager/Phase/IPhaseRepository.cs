/*
 * Adds a PhaseEntity dashboard query bounded by a company id, a DateTime range and a HashSet of
 * phase ids, and its result type lives under PhaseManager, not ProjectManager.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.ProjectManager.Phase;

public interface IPhaseRepository : IIdRepository<PhaseEntity>
{
  Task<IReadOnlyList<Entities.PhaseManager.Phase.PhaseResults.ForDashBoardCards>> GetResultForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate,
    HashSet<int> listPhaseId,
    CancellationToken cancellationToken = default (CancellationToken));
}
