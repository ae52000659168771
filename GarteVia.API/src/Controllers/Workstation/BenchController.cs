/*
 * Serves two authorized GET endpoints that look up benches, or a bench preview, by company,
 * workstation and bench id through the injected bench service. Each action first writes a debug
 * log entry naming the caller's subject and role. It then calls the service and maps a null or
 * empty result to 404, carrying the name of the NotFound error code. Ids left out of the query
 * string default to -1.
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
    public class BenchController :  ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBenchService benchService;
        
        public BenchController(IDbParams dbParams, IContributor contributor, IBenchService benchService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.benchService = benchService;
        }

        [Route("benches")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<IBenchDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetBenchList(int companyId = -1, int workstationId = -1, int benchId = -1)
        {
            Log.WriteLog(LogEventType.Debug,
                "getBenchList | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            // Omitted ids arrive here as -1 and are handed to the service as they are, with no
            // range check in this controller.
            var benches = this.benchService.GetBenches(companyId, workstationId, benchId);
            if (null != benches && benches.Count > 0)
                return Ok(benches);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("benchPreview")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetBenchPreview(int companyId = -1, int workstationId = -1, int benchId = -1)
        {
            Log.WriteLog(LogEventType.Debug,
                "getBenchPreview | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            var dto = this.benchService.GetPreview(companyId, workstationId, benchId);
            // The preview counts as found only when it is non-null and its Length is positive, so
            // an empty preview also answers 404.
            if (null != dto && dto.Length > 0)
            {
                return Ok(dto);
            }
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
