/*
 * Reads a company's phases, either in full or within a dashboard date range.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IPhaseProvider {
		List<IPhase> GetPhasesByCompanyId(int companyId);
		List<IPhase> GetPhasesForDashboard(int companyId, DateTime startDate, DateTime endDate);
	}
}
