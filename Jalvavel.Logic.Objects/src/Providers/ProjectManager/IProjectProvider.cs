/*
 * Reads projects in full, per company with a status filter, by id or id set, by contract ids
 * within a company, or within a dashboard date range.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IProjectProvider {
		List<IProject> GetAll();
		List<IProject> GetByCpyId(int cpyId, ProjectStatusFilter projectStatusFilter);
		IProject GetProject(int comId);
		List<IProject> GetProjects(HashSet<int> comIds);
		List<IProject> GetProjectByContractIds(HashSet<int> contractIds, int companyId);
		List<IProject> GetProjectsForDashboard(int companyId, DateTime startDate, DateTime endDate);
	}
}
