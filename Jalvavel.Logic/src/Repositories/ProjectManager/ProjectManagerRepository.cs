/*
 * Forwards each query method unchanged to one of seven injected providers, covering contracts,
 * projects, employees, parts, drawings, phases and jobs. No method changes its arguments or
 * results. Filtering, ordering and the result for an empty id set or an unknown id are therefore
 * decided by the providers. Apart from the provider references and a disposed flag the instance
 * holds no state, and no call needs another to run first.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Providers.Nesting;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.ProjectManager
{
    internal class ProjectManagerRepository : RepositoryBase, IProjectManagerRepository, IDisposable
    {
        #region Declarations
        private bool disposedValue;
        /// <summary>
        /// Like the other provider fields, this is assigned only in the constructor. A null passed
        /// there is kept and throws NullReferenceException at the first method that reads it.
        /// </summary>
        private IProjectProvider projectProvider;
        private IContractProvider contractProvider;
        private IEmployeeProvider employeeProvider;
        private IPartProvider partProvider;
        private IDrawingProvider drawingProvider;
        private IJobProvider jobProvider;
        private IPhaseProvider phaseProvider;

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the references without checking them. The assignments are independent, so their
        /// order differs from the parameter order without effect.
        /// </summary>
        public ProjectManagerRepository(IProjectProvider projectProvider, IContractProvider contractProvider, IEmployeeProvider employeeProvider, IPartProvider partProvider, IDrawingProvider drawingProvider, IJobProvider jobProvider, IPhaseProvider phaseProvider)
        {
            this.projectProvider = projectProvider;
            this.partProvider = partProvider;
            this.contractProvider = contractProvider;
            this.employeeProvider = employeeProvider;
            this.drawingProvider = drawingProvider;
            this.jobProvider = jobProvider;
            this.phaseProvider = phaseProvider;
        }
        #endregion

        #region Contract
        public List<IContract> GetContracts(int cpyId) => this.contractProvider.GetByCpyId(cpyId);

        /// <summary>
        /// The HashSet means the provider sees each id at most once. An empty set is passed on as
        /// it is.
        /// </summary>
        public List<IContract> GetContractsByIds(HashSet<int> cntIds) => this.contractProvider.GetContracts(cntIds);
        #endregion

        #region Project
        /// <summary>
        /// The filter value is passed through untouched, so a new ProjectStatusFilter member needs
        /// handling in the provider, not here.
        /// </summary>
        public List<IProject> GetProjects(int cpyId, ProjectStatusFilter projectStatusFilter) => this.projectProvider.GetByCpyId(cpyId, projectStatusFilter);

        public List<IProject> GetProjectsByIds(HashSet<int> comIds) => this.projectProvider.GetProjects(comIds);

        public List<IProject> GetProjectByContractIds(HashSet<int> contractIds, int companyId) => this.projectProvider.GetProjectByContractIds(contractIds, companyId);

        /// <summary>
        /// No check is made that startDate precedes endDate. The same holds for the other dashboard
        /// methods for drawings, phases and jobs.
        /// </summary>
        public List<IProject> GetProjectsForDashboard(int companyId, DateTime startDate, DateTime endDate) => projectProvider.GetProjectsForDashboard(companyId, startDate, endDate);
        #endregion

        #region Employee
        /// <summary>
        /// A caller without a value for a nullable argument passes null straight through; how null
        /// narrows the result is the provider's rule.
        /// </summary>
        public List<IEmployee> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter) => employeeProvider.GetEmployees(companyId, userId, employeeFunction, employeeFilter);

        public List<IEmployee> GetEmployeesByIds(HashSet<int> empIds) => employeeProvider.GetEmployeesByIds(empIds);
        #endregion

        #region Parts
        public IPart GetPart(int pceId) => partProvider.GetPart(pceId);

        #endregion

        #region Drawing
        /// <summary>
        /// The provider's dictionary is returned as it is; this method adds no copy or filtering of
        /// its keys or name lists.
        /// </summary>
        public Dictionary<int, List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds) => drawingProvider.GetDrawingNameByNesId(nestingIds);

        public List<IDrawing> GetDrawingsForDashboard(int companyId, DateTime startDate, DateTime endDate) => drawingProvider.GetDrawingsForDashboard(companyId, startDate, endDate);
        public List<IDrawing> GetDrawingsByCompanyId(int companyId) => drawingProvider.GetDrawingsByCompanyId(companyId);
        #endregion

        #region Phase
        public List<IPhase> GetPhasesByCompanyId(int companyId) => phaseProvider.GetPhasesByCompanyId(companyId);
        public List<IPhase> GetPhasesForDashboard(int companyId, DateTime startDate, DateTime endDate) => phaseProvider.GetPhasesForDashboard(companyId, startDate, endDate);
        #endregion

        #region Job
        public List<IJob> GetJobsForDashboard(int companyId, DateTime startDate, DateTime endDate) => jobProvider.GetJobsForDashboard(companyId, startDate, endDate);
        public List<IJob> GetJobsByCompanyId(int companyId) => jobProvider.GetJobsByCompanyId(companyId);
        #endregion

        #region Dispose
        /// <summary>
        /// Only sets disposedValue. The disposing flag is not read and no provider is released, so
        /// every call after the first does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The class declares no finalizer, so this call matters only if a derived type adds
            // one.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
