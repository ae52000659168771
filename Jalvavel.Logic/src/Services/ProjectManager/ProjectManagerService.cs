/*
 * Wraps a project-manager repository. Each public method makes one repository call and, for most,
 * maps the returned entities to DTOs, while the POCO-suffixed methods and the drawing-name lookup
 * return repository results as they are. GetContracts alone does more: after mapping contracts, it
 * passes them to a private expansion step that can attach each contract's projects. Most id-set
 * lookups return null, not an empty list, for a null or empty set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.ProjectManager;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Repositories.ProjectManager;
using ZalneBex.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.ProjectManager;

namespace Jalvavel.Logic.Services.ProjectManager
{
    internal class ProjectManagerService : ServiceBase, IProjectManagerService
    {
        private IProjectManagerRepository projectManagerRepository;

        public ProjectManagerService(
            IProjectManagerRepository projectManagerRepository
            )
        {
            this.projectManagerRepository = projectManagerRepository;
        }

        /// <summary>
        /// Sets Projects on the given contract DTOs in place and returns nothing. It does nothing
        /// when the mode is None or the list is null or empty.
        /// </summary>
        private void ExpandPriceEnquiries(List<IContractDto> contractToExpandList, ContractExpandMode contractExpandMode, int companyId)
        {
            if (contractExpandMode != ContractExpandMode.None && (contractToExpandList != null && contractToExpandList.Any()))
            {
                bool expandProjects = contractExpandMode.HasFlag(ContractExpandMode.Projects);
                // Collecting the ids first lets one repository call fetch projects for every
                // contract, instead of one call per contract. Duplicate contract ids collapse into
                // one entry.
                HashSet<int> contractIdHasSet = contractToExpandList.Select(cnt => cnt.Id).ToHashSet();

                Dictionary<int, List<IProjectDto>> projectsByContractIdDic = null;

                if (expandProjects)
                {
                    projectsByContractIdDic = GetProjectByContractIdsAsDictionaryByContractId(contractIdHasSet, companyId);
                }

                // The lookup returns null for an empty id set, and the dictionary stays null when
                // Projects is not requested. The null-conditional covers both cases, and either
                // way the loop changes no contract.
                bool hasDictionaryData = projectsByContractIdDic?.Any() ?? false;

                foreach (IContractDto contractDto in contractToExpandList)
                {
                    // Projects
                    if (expandProjects && hasDictionaryData)
                    {
                        // A contract with no entry in the dictionary keeps whatever Projects value
                        // the mapper gave it.
                        if (projectsByContractIdDic.TryGetValue(contractDto.Id, out List<IProjectDto> associatedProjectList))
                        {
                            // Builds a new list for each contract. Cast throws
                            // InvalidCastException if any element is an IProjectDto that is not a
                            // ProjectDto.
                            contractDto.Projects = associatedProjectList?.Cast<ProjectDto>().ToList();
                        }
                    }
                }
            }
        }

        public List<IContractDto> GetContracts(int cpyId, ContractExpandMode contractExpandMode)
        {
            List<IContractDto> contractDtoList = projectManagerRepository.GetContracts(cpyId).ToDtoList();
            // Expansion runs after mapping because it reads Id and writes Projects on the DTOs,
            // not on the repository entities.
            ExpandPriceEnquiries(contractDtoList, contractExpandMode, cpyId);
            return contractDtoList;
        }

        public List<IContractDto> GetContractsByIds(HashSet<int> cntIds)
        {
            // A null or empty set skips the repository and yields null, so callers must check for
            // null.
            if (cntIds != null && cntIds.Any())
            {
                return projectManagerRepository.GetContractsByIds(cntIds).ToDtoList();
            }

            return null;
        }

        public List<IProjectDto> GetProjects(int cpyId, ProjectStatusFilter projectStatusFilter)
        {
            return projectManagerRepository.GetProjects(cpyId, projectStatusFilter).ToDtoList();
        }

        public List<IProjectDto> GetProjectsByIds(HashSet<int> comIds)
        {
            if (comIds != null && comIds.Any())
            {
                return projectManagerRepository.GetProjectsByIds(comIds).ToDtoList();
            }

            return null;
        }

        public Dictionary<int, List<IProjectDto>> GetProjectByContractIdsAsDictionaryByContractId(HashSet<int> contractIds, int companyId)
        {
            if (contractIds != null && contractIds.Any())
            {
                // Groups the repository's projects into lists keyed by contract id, the shape the
                // expansion step looks up.
                return projectManagerRepository.GetProjectByContractIds(contractIds, companyId).ToDtoDictionaryByContractId();
            }

            return null;
        }

        /// <summary>
        /// Returns repository entities without DTO mapping; the other dashboard methods follow the
        /// same pattern.
        /// </summary>
        public List<IProject> GetProjectsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            return projectManagerRepository.GetProjectsForDashboard(companyId, startDate, endDate);
        }

        public List<IEmployeeDto> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter)
        {
            // The qualified name picks the employee mapper in Mappers.Base for converting the
            // repository's employee list.
            return Mappers.Base.EmployeeMapper.ToDto.EmployeeList(projectManagerRepository.GetEmployees(companyId, userId, employeeFunction, employeeFilter));
        }

        public List<IEmployeeDto> GetEmployeesByIds(HashSet<int> empIds)
        {
            if (empIds != null && empIds.Any())
            {
                return Mappers.Base.EmployeeMapper.ToDto.EmployeeList(projectManagerRepository.GetEmployeesByIds(empIds));
            }

            return null;
        }

        public IPart GetPartPOCO(int pceId)
        {
            return projectManagerRepository.GetPart(pceId);
        }

        public Dictionary<int, List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds)
        {
            // Unlike the other id-set methods, this one does no null or empty check, so those
            // cases are left to the repository.
            return projectManagerRepository.GetDrawingNameByNesId(nestingIds);
        }

        public List<IDrawing> GetDrawingsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            return projectManagerRepository.GetDrawingsForDashboard(companyId, startDate, endDate);
        }

        public List<IDrawingDto> GetDrawingsByCompanyId(int companyId)
        {
            return projectManagerRepository.GetDrawingsByCompanyId(companyId).ToDto();
        }

        public List<IPhaseDto> GetPhasesByCompanyId(int companyId)
        {
            return projectManagerRepository.GetPhasesByCompanyId(companyId).ToDto();
        }

        public List<IPhase> GetPhasesForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            return projectManagerRepository.GetPhasesForDashboard(companyId, startDate, endDate);
        }

        public List<IJob> GetJobsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            return projectManagerRepository.GetJobsForDashboard(companyId, startDate, endDate);
        }

        public List<IJobDto> GetJobsByCompanyId(int companyId)
        {
            return projectManagerRepository.GetJobsByCompanyId(companyId).ToDto();
        }
    }
}
