/*
 * Declares fab job reads keyed by nesting id, dashboard reads for a company between a start and
 * end date, and an update of the production full check for a set of fab job ids.
 */
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.Nesting;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Fabjob;

internal interface IFabjobRepository
{
  Dictionary<int, IFabjob> GetFabJobByNestingIds(HashSet<int> nestingIds);

  void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds);

  List<IFabjob> GetFabjobsForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate);
}
