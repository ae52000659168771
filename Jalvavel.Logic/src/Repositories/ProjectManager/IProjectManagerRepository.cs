/*
 * Declares reads of contracts, projects, employees, parts, drawings, phases and jobs, by company
 * id, by sets of ids, by contract ids, or for a company dashboard between a start and end date.
 * Implementations must be disposable.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.ProjectManager;

internal interface IProjectManagerRepository : IDisposable
{
  List<IContract> GetContracts(int cpyId);

  List<IContract> GetContractsByIds(HashSet<int> cntIds);

  List<IProject> GetProjects(int cpyId, ProjectStatusFilter projectStatusFilter);

  List<IProject> GetProjectsByIds(HashSet<int> comIds);

  List<IProject> GetProjectByContractIds(HashSet<int> contractIds, int companyId);

  List<IProject> GetProjectsForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate);

  /// <summary>
  /// companyId, userId and employeeFunction are all nullable, so any of them can be left out, and
  /// employeeFilter is always given.
  /// </summary>
  List<IEmployee> GetEmployees(
    int? companyId,
    int? userId,
    int? employeeFunction,
    EmployeeFilter employeeFilter);

  List<IEmployee> GetEmployeesByIds(HashSet<int> empIds);

  IPart GetPart(int pceId);

  /// <summary>
  /// Returns drawing names grouped under each nesting id key, one list per key.
  /// </summary>
  Dictionary<int, List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds);

  List<IDrawing> GetDrawingsForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate);

  List<IDrawing> GetDrawingsByCompanyId(int companyId);

  List<IPhase> GetPhasesByCompanyId(int companyId);

  /// <summary>
  /// Like the other dashboard reads here, it takes a company id and a start and end date.
  /// </summary>
  List<IPhase> GetPhasesForDashboard(int companyId, DateTime startDate, DateTime endDate);

  List<IJob> GetJobsForDashboard(int companyId, DateTime startDate, DateTime endDate);

  List<IJob> GetJobsByCompanyId(int companyId);
}
