/*
 * Provides bench data in two ways. One is a direct authorized lookup through the bench data
 * service. The other is a two-step flow: one call starts a work unit and returns its guid, and a
 * later call fetches that work unit's result by the guid. The start call packs the three ids into
 * BenchDataWorkUnitArgs and passes them, together with the request's dbParams and contributor, to
 * the isolated lifetime scope factory. Lookups that return null or an empty collection answer 404
 * with the NotFound error code name, while the start call always answers 200.
 */
using System;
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
    public class BenchDataController :  ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBenchDataService benchDataService;
        /// <summary>
        /// Used only by GetBenchDataListWorkUnit, which runs the work unit through RunType.
        /// </summary>
        private IIsolatedLifetimeScopeFactory isolatedScopeFactory;
        
        public BenchDataController(IDbParams dbParams, IContributor contributor, IBenchDataService benchDataService, IIsolatedLifetimeScopeFactory isolatedScopeFactory)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.benchDataService = benchDataService;
            this.isolatedScopeFactory = isolatedScopeFactory;
        }

        [Route("benchdata")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<IBenchDataDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetBenchDataList(int companyId = -1, int workstationId = -1, int benchId = -1)
        {
            Log.WriteLog(LogEventType.Debug,
                "getBenchDataList | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            var data = this.benchDataService.GetBenchData(companyId, workstationId, benchId);
            if (null != data && data.Count > 0)
                return Ok(data);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("benchdataworkunit")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(Guid))]
        public IHttpActionResult GetBenchDataListWorkUnit(int companyId = -1, int workstationId = -1, int benchId = -1)
        {
            Log.WriteLog(LogEventType.Debug,
                "getBenchDataListWorkUnit | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            var arguments = new BenchDataWorkUnitArgs(companyId, workstationId, benchId);
            // The guid is wrapped in an anonymous object, so the response body carries it as a
            // guid property. Clients pass that value to benchdataworkunitresult.
            var result = new { guid = this.isolatedScopeFactory.RunType<IBenchDataWorkUnitArgs, IBenchDataWorkUnit>(dbParams, contributor, arguments) };
            return Ok(result);
        }

        [Route("benchdataworkunitresult")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<IBenchDataDto>))]
        public IHttpActionResult GetBenchDataListAsyncResult(Guid guid)
        {
            Log.WriteLog(LogEventType.Debug,
                "getBenchDataListAsyncResult | " + this.contributor.Subject + " | Role: " + this.contributor.Role + " |", this.GetType().Name, "");

            // Null and an empty collection both give 404, so the status code alone does not tell
            // them apart.
            var data = this.benchDataService.GetBenchDataWorkUnitResult(guid);
            if (null != data && data.Count > 0)
                return Ok(data);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
