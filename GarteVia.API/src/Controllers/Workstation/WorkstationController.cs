/*
 * Exposes one authorized GET endpoint that lists the workstations of a company through the
 * injected workstation service. The action logs the caller's subject and role at debug level and
 * passes companyId to the service. It returns the list with 200 when the list holds at least one
 * entry, and otherwise answers 404 with the NotFound error code name.
 */
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Workstation;
using ZalneBex.Enums;
using ZalneBex.Workstation;
using Swashbuckle.Swagger.Annotations;
using Log = ValvoNia.Base.Log;

namespace GarteVia.API.Controllers.Workstation
{
    [RoutePrefix("api/sp/backend/workstation")]
    public class WorkstationController :  ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IWorkstationService workstationService;

        public WorkstationController(IDbParams dbParams, IContributor contributor, IWorkstationService workstationService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.workstationService = workstationService;
        }

        [Route("workstations")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<IWorkstationDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetWorkstationList(int companyId = -1)
        {
            Log.WriteLog(LogEventType.Debug,
                "getWorkstationList | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            // When companyId is omitted from the query string, it arrives as -1 and goes to the
            // service without any check here.
            var workstations = this.workstationService.GetWorkstations(companyId);
            if (null != workstations && workstations.Count > 0)
                return Ok(workstations);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
