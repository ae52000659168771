/*
 * Exposes three authorized endpoints under the handling route prefix. Each one logs the caller's
 * subject and role, passes the request to an injected service and returns that service's result
 * with status 200. Entity lookups and sends go to handlingEntityService, and the recurring task
 * goes to cncService. The controller keeps no state beyond the injected services, so the endpoints
 * can be called in any order.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using ZalneBex.Handling;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Web.Http;

namespace GarteVia.Cn.API.Controllers.Handling
{
	/// <summary>
	/// The controller for the handling entities
	/// </summary>
	[RoutePrefix("api/sp/backend/handling")]
	public class HandlingEntitiesController : BackendApiController
	{
		private readonly IDbParams dbParams;
		/// <summary>
		/// Supplies the Subject and Role written into every log entry.
		/// </summary>
		private readonly IContributor contributor;
		private readonly IHandlingEntityService handlingEntityService;
		private readonly ICncService cncService;


		/// <summary>
		/// Build the controller
		/// </summary>
		/// <param name="dbParams">see <see cref="IDbParams"/></param>
		/// <param name="contributor">see <see cref="IContributor"/></param>
		/// <param name="handlingEntityService">see <see cref="IHandlingEntityService"/></param>
		/// <param name="cncService">see <see cref="ICncService"/></param>
		public HandlingEntitiesController(IDbParams dbParams, IContributor contributor, IHandlingEntityService handlingEntityService, ICncService cncService)
		{
			this.dbParams = dbParams;
			this.contributor = contributor;
			this.handlingEntityService = handlingEntityService;
			this.cncService = cncService;
		}



		[Route("entities")]
		[HttpGet]
		[Authorize]
		[SwaggerResponse(System.Net.HttpStatusCode.OK, null, typeof(IEnumerable<HandlingBundleEntityDto>))]
		public IHttpActionResult GetEntities(int workstationId)
		{
			// The log entry is written before the lookup, so the request is recorded even if the
			// service throws.
			Log.WriteLog(LogEventType.Info, $"请求entity -> 设备ID = {workstationId}, user = {contributor.Subject}, role = {contributor.Role}", this.GetType().Name);
			// Web API binds workstationId from the query string because it is a simple type.
			var dto = handlingEntityService.GetEntities(workstationId);
			return Ok(dto);
		}


		[Route("send")]
		[HttpPost]
		[Authorize]
		[SwaggerResponse(System.Net.HttpStatusCode.OK, null, typeof(bool))]
		public IHttpActionResult SendEntities([FromBody] HandlingSendEntitiesDto entities)
		{
			Log.WriteLog(LogEventType.Info, "发送Entity -> topic = SendEntitiesJson, user = " + (contributor.Subject + ", role = ") + contributor.Role, this.GetType().Name);
			// The service's boolean is returned with status 200, so a failed send shows up as
			// false in the body rather than as an error status.
			var flag = handlingEntityService.SendEntities(entities);
			return Ok(flag);
		}


		[Route("performreccuringtask")]
		[HttpPost]
		[Authorize]
		[SwaggerResponse(System.Net.HttpStatusCode.OK, null, typeof(bool))]
		public IHttpActionResult PerformReccuringTask()
		{
			Log.WriteLog(LogEventType.Info, "执行Entity自动化周期任务 -> user = " + contributor.Subject + ", role = " + contributor.Role, this.GetType().Name);
			// Takes no request input; what the task does is decided entirely inside cncService.
			var flag = cncService.PerformReccuringTask();
			return Ok(flag);
		}


	}
}
