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
    // the HttpClient as the other generated clients do, and the calls its callers make throw.
    public partial class ProjectManagerApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ProjectManagerApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public List<IProjectDto> GetProjects(int companyId, ProjectStatusFilter projectStatusFilter)
        {
            throw new NotSupportedException("ProjectManagerApiClient.GetProjects: its body did not come with the commit");
        }

        public IEnumerable<IContractDto> GetContracts(int companyId, ContractExpandMode contractExpandMode)
        {
            throw new NotSupportedException("ProjectManagerApiClient.GetContracts: its body did not come with the commit");
        }

        public IEnumerable<IEmployeeDto> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter)
        {
            throw new NotSupportedException("ProjectManagerApiClient.GetEmployees: its body did not come with the commit");
        }
    }
}
