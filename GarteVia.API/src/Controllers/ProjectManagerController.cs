/*
 * Authorized read-only endpoints that log the caller's subject and role, ask the injected
 * IProjectManagerService for contracts, projects, employees, drawings, phases or jobs, and return
 * the resulting list with 200. Every action treats a null result and an empty list alike,
 * answering 404 with the name of ErrorCode.UnknownError as the body. Query parameters default to
 * -1, and only GetEmployees turns non-positive ids into null before calling the service.
 */
using Autofac.Features.Metadata;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.ProjectManager;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.ProjectManager;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using System.Web.Http.Results;

namespace GarteVia.API.Controllers {
	/// <summary>
	/// Each action is reached under this prefix, for example GET
	/// api/sp/backend/projectmanager/jobs?companyId=3.
	/// </summary>
	[RoutePrefix("api/sp/backend/projectmanager")]
	public class ProjectManagerController : ApiController {
		private IDbParams dbParams;
		/// <summary>
		/// Supplies the Subject and Role written into every log entry below.
		/// </summary>
		private IContributor contributor;
		private IProjectManagerService projectManagerService;

		public ProjectManagerController(IDbParams dbParams, IContributor contributor, IProjectManagerService projectManagerService) {
			this.dbParams = dbParams;
			this.contributor = contributor;
			this.projectManagerService = projectManagerService;
		}
		[Route("contracts"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ContractDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetContracts(int companyId=-1, ContractExpandMode contractExpandMode= ContractExpandMode.None) {
			// The log entry is written before the service call, so a request is recorded even when
			// it ends in 404.
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetContracts(user={contributor.Subject}, role={contributor.Role})", GetType().Name);

			// companyId and contractExpandMode go to the service unchanged, so the default -1
			// reaches it as is.
			List<IContractDto> retContracts = projectManagerService.GetContracts(companyId, contractExpandMode);
			if(retContracts != null && retContracts.Count > 0) {
				return Ok(retContracts);
			}
			// An empty list also ends here, so a result with no items is reported as 404 rather
			// than as 200 with an empty array.
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}
		[Route("projects"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ProjectDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetProjects(int companyId=-1, ProjectStatusFilter projectStatusFilter= ProjectStatusFilter.AnyActive) {
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetProjects(user={contributor.Subject}, role={contributor.Role}, projectStatusFilter={projectStatusFilter})", GetType().Name);

			List<IProjectDto> retProjects = null;
			// ToList is applied only when the service result is non-null, which gives a concrete
			// list whose Count can be checked and which is then returned.
			var projectManager = projectManagerService.GetProjects(companyId, projectStatusFilter);
			retProjects = (projectManager == null) ? null : projectManager.ToList();
			if(retProjects != null && retProjects.Count > 0) {
				return Ok(retProjects);
			}
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}
		[Route("employees"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<EmployeeDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetEmployees(int companyId = -1, int userId = -1, int employeeFunction =-1, EmployeeFilter employeeFilter = EmployeeFilter.CurrentDate) {
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetEmployees(user={contributor.Subject}, role={contributor.Role})", GetType().Name);

			// Zero and negative ids, including the default -1, are passed as null. For example,
			// companyId=0 becomes null and companyId=7 stays 7.
			int? wCompanyId = (companyId > 0) ? (int?)companyId : null;
			int? wUserId = (userId > 0) ? (int?)userId : null;
			int? wEmployeeFunction = (employeeFunction > 0) ? (int?)employeeFunction : null;

			List<IEmployeeDto> retEmployees = null;
			// employeeFilter is passed through unchanged and defaults to
			// EmployeeFilter.CurrentDate.
			var projecEmployees = projectManagerService.GetEmployees(wCompanyId, wUserId,wEmployeeFunction, employeeFilter);
			retEmployees = (projecEmployees == null) ? null : projecEmployees.ToList();
			if(retEmployees != null && retEmployees.Count > 0) {
				return Ok(retEmployees);
			}
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}
		[Route("drawings"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<DrawingDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetDrawings(int companyId = -1) {
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetDrawings({companyId}, user={contributor.Subject}, role={contributor.Role})", GetType().Name);

			// Drawings, phases and jobs use service methods keyed by company id and receive
			// companyId exactly as given, without the null mapping used for employees.
			List<IDrawingDto> retDrawings = projectManagerService.GetDrawingsByCompanyId(companyId);
			if(retDrawings != null && retDrawings.Count > 0) {
				return Ok(retDrawings);
			}
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}
		[Route("phases"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<PhaseDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetPhases(int companyId = -1) {
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetPhases({companyId}, user={contributor.Subject}, role={contributor.Role})", GetType().Name);

			List<IPhaseDto> retPhases = projectManagerService.GetPhasesByCompanyId(companyId);
			if(retPhases != null && retPhases.Count > 0) {
				return Ok(retPhases);
			}
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}
		[Route("jobs"), HttpGet, Authorize]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<JobDto>))]
		[SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
		public IHttpActionResult GetJobs(int companyId = -1) {
			Log.WriteLog(LogEventType.Info, $"ProjectManager.GetJobs({companyId}, user={contributor.Subject}, role={contributor.Role})", GetType().Name);

			List<IJobDto> retJobs = projectManagerService.GetJobsByCompanyId(companyId);
			if(retJobs != null && retJobs.Count > 0) {
				return Ok(retJobs);
			}
			// Like the other actions, a null result and an empty list both produce this 404.
			return Content(HttpStatusCode.NotFound, ErrorCode.UnknownError.ToString());
		}

	}
}
