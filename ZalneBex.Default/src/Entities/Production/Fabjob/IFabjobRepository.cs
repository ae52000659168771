/*
 * Adds to the FabjobEntity repository a dashboard query bounded by a company id and a start and
 * end DateTime, returning FabjobResults.ForDashBoardCards rows.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Production.Fabjob;

public interface IFabjobRepository : IIdRepository<FabjobEntity>
{
  Task<IReadOnlyList<FabjobResults.ForDashBoardCards>> GetResultForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate,
    CancellationToken cancellationToken = default (CancellationToken));
}
