using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.ProjectManager;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.ProjectManager
{
    /// <summary>
    /// Provides methods for managing project-related operations.
    /// </summary>
    public interface IProjectManagerService
    {
        #region Contracts

        /// <summary>
        /// Retrieves a list of contracts based on the specified company ID.
        /// </summary>
        /// <param name="cpyId">The company ID.</param>
        /// <param name="contractExpandMode">The mode to expand the contract data.</param>
        /// <returns>A list of contracts.</returns>
        List<IContractDto> GetContracts(int cpyId, ContractExpandMode contractExpandMode);

        /// <summary>
        /// Contracts by id.
        /// </summary>
        List<IContractDto> GetContractsByIds(HashSet<int> cntIds);

        #endregion

        #region Projects

        /// <summary>
        /// Retrieves a list of projects based on the specified company ID.
        /// </summary>
        /// <param name="cpyId">The company ID.</param>
        /// <param name="projectStatusFilter">The filter on the project status.</param>
        /// <returns>A list of projects.</returns>
        List<IProjectDto> GetProjects(int cpyId, ProjectStatusFilter projectStatusFilter);

        /// <summary>
        /// Projects by id.
        /// </summary>
        List<IProjectDto> GetProjectsByIds(HashSet<int> comIds);

        /// <summary>
        /// Retrieves a dictionary of projects to contract.
        /// </summary>
        /// <param name="companyId">The company ID.</param>
        /// <param name="contractIds">The List of the contract Ids.</param>
        /// <returns>A dictionary of project models and contract models.</returns>
        Dictionary<int, List<IProjectDto>> GetProjectByContractIdsAsDictionaryByContractId(HashSet<int> contractIds, int companyId);

        /// <summary>
        /// Retrieves a list of projects for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve projects.</param>
        /// <param name="startDate">The start date of the period for which to retrieve projects.</param>
        /// <param name="endDate">The end date of the period for which to retrieve projects.</param>
        /// <returns>A list of projects in POCO format.</returns>
        List<IProject> GetProjectsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        #endregion

        #region Employee

        /// <summary>
        /// Retrieves a list of employees based on the specified parameters.
        /// </summary>
        /// <param name="companyId">The company ID.</param>
        /// <param name="userId">The user ID.</param>
        /// <param name="employeeFunction">The employee function ID.</param>
        /// <param name="employeeFilter">The employee filter.</param>
        /// <returns>A list of employees.</returns>
        List<IEmployeeDto> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter);

        /// <summary>
        /// Employees by id.
        /// </summary>
        List<IEmployeeDto> GetEmployeesByIds(HashSet<int> empIds);

        #endregion

        #region Part

        /// <summary>
        /// POCO part by its id.
        /// </summary>
        IPart GetPartPOCO(int pceId);

        /// <summary>
        /// Retrieves drawings based on nestings
        /// </summary>
        /// <param name="nestingIds">The IDs of the nestings filtering the drawings</param>
        /// <returns>The drawing names grouped by nesting ID</returns>
        Dictionary<int, List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds);

        /// <summary>
        /// Retrieves a list of drawings for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve drawings.</param>
        /// <param name="startDate">The start date of the period for which to retrieve drawings.</param>
        /// <param name="endDate">The end date of the period for which to retrieve drawings.</param>
        /// <returns>A list of drawings in POCO format.</returns>
        List<IDrawing> GetDrawingsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        #endregion

        #region Drawing

        /// <summary>
        /// Retrieves a list of all Drawings based on the specified company ID.
        /// </summary>
        /// <param name="companyId">The company ID.</param>
        /// <returns>A list of Drawings.</returns>
        List<IDrawingDto> GetDrawingsByCompanyId(int companyId);

        #endregion

        #region Phase

        /// <summary>
        /// Retrieves a list of all Phases based on the specified company ID.
        /// </summary>
        /// <param name="companyId">The company ID.</param>
        /// <returns>A list of Phases.</returns>
        List<IPhaseDto> GetPhasesByCompanyId(int companyId);

        /// <summary>
        /// Retrieves a list of phases for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve phases.</param>
        /// <param name="startDate">The start date of the period for which to retrieve phases.</param>
        /// <param name="endDate">The end date of the period for which to retrieve phases.</param>
        /// <returns>A list of phases in POCO format.</returns>
        List<IPhase> GetPhasesForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        #endregion

        #region Job

        /// <summary>
        /// Retrieves a list of jobs for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve jobs.</param>
        /// <param name="startDate">The start date of the period for which to retrieve jobs.</param>
        /// <param name="endDate">The end date of the period for which to retrieve jobs.</param>
        /// <returns>A list of jobs in POCO format.</returns>
        List<IJob> GetJobsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Retrieves a list of all Jobs based on the specified company ID.
        /// </summary>
        /// <param name="companyId">The company ID.</param>
        /// <returns>A list of Jobs.</returns>
        List<IJobDto> GetJobsByCompanyId(int companyId);

        #endregion
    }
}
