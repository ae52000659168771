/*
 * Reads a company's jobs, either all of them or those within a dashboard date range.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IJobProvider {
		List<IJob> GetJobsForDashboard(int companyId, DateTime startDate, DateTime endDate);
		List<IJob> GetJobsByCompanyId(int companyId);
	}
}
