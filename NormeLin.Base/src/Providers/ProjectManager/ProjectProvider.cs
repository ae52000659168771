/*
 * Serves projects through IProjectProvider by running Project_Factory queries on the connection
 * from ProviderBase and mapping the returned table or row with the ProjectMapper extensions. Each
 * method returns the mapper's result unchanged, because ToPocoList already produces a
 * List<IProject>. That result is null when a query returns an empty table.
 */
using NormeLin.Base.Project;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.ProjectManager
{
    public class ProjectProvider : ProviderBase, IProjectProvider
    {
        public ProjectProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IProject> GetAll()
        {
            // The factory result goes straight to ToPocoList, which also turns a null table into
            // null.
            return Project_Factory.GetAll(Connection).ToPocoList();
        }
        public List<IProject> GetByCpyId(int cpyId, ProjectStatusFilter projectStatusFilter)
        {
            return Project_Factory.GetByCompanyId(cpyId, projectStatusFilter, Connection).ToPocoList();
        }
        public IProject GetProject(int comId)
        {
            // ToPOCO is an extension method, so it can still be called if GetFirst returns null,
            // and in that case it returns null.
            return Project_Factory.GetById(comId, Connection, false, false).GetFirst().ToPOCO();
        }
        public List<IProject> GetProjects(HashSet<int> comIds)
        {
            return Project_Factory.GetByIds(comIds, Connection).ToPocoList();
        }

        public List<IProject> GetProjectByContractIds(HashSet<int> contractIds, int companyId)
        {
            return Project_Factory.GetByContractIds(contractIds, companyId, Connection).ToPocoList();
        }

        public List<IProject> GetProjectsForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            // This method does no date checking of its own, and startDate and endDate go to the
            // factory exactly as given.
            return Project_Factory.GetForDashboard(companyId, startDate, endDate, Connection).ToPocoList();
        }
    }
}
