using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make are written on the back-end's routes (177's ProjectManagerController, under api/sp/backend/projectmanager).
    public partial class ProjectManagerApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ProjectManagerApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public List<IProjectDto> GetProjects(int companyId, ProjectStatusFilter projectStatusFilter)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<IProjectDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.ProjectManager.ProjectDto>>(_httpClient, "GET", Query("api/sp/backend/projectmanager/projects", Value("companyId", companyId), Value("projectStatusFilter", projectStatusFilter)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }

        public IEnumerable<IContractDto> GetContracts(int companyId, ContractExpandMode contractExpandMode)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<IContractDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.ProjectManager.ContractDto>>(_httpClient, "GET", Query("api/sp/backend/projectmanager/contracts", Value("companyId", companyId), Value("contractExpandMode", contractExpandMode)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }

        public IEnumerable<IEmployeeDto> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<IEmployeeDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.Base.EmployeeDto>>(_httpClient, "GET", Query("api/sp/backend/projectmanager/employees", Value("companyId", companyId), Value("userId", userId), Value("employeeFunction", employeeFunction), Value("employeeFilter", employeeFilter)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }
    }
}
