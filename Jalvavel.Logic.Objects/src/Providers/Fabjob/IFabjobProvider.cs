/*
 * Reads fabjobs keyed by nesting id, reads a company's fabjobs within a dashboard date range, and
 * runs a production full check update over a set of fabjob ids.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Fabjob;

namespace Jalvavel.Logic.Objects.Providers.Fabjob {
	public interface IFabjobProvider {
		Dictionary<int, IFabjob> GetFabJobByNestingIds(HashSet<int> nestingIds);
		void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds);
		List<IFabjob> GetFabjobsForDashboard(int companyId, DateTime startDate, DateTime endDate);
	}
}
