/*
 * Serves two authorized GET endpoints under api/sp/backend/nesting that read nestings and plate
 * offcuts through the injected nesting service and turn the result into an HTTP response. Each
 * action first writes a TRACE log entry with the caller's subject and role from the injected
 * contributor, then passes its query parameters unchanged to the service. Nestings are returned
 * with 200 only when the list has at least one item; offcuts get 404 only when the service returns
 * null.
 */
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Nesting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Nesting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;


namespace GarteVia.API.Controllers.Nesting
{
    // Inside the namespace, so that the alias wins over the namespace GarteVia.API.Swagger.
    using Swagger = Swashbuckle.Swagger.Annotations.SwaggerResponseAttribute;
    /// <summary>
    /// Provides nesting functions.
    /// </summary>
    [RoutePrefix("api/sp/backend/nesting")]
    public class NestingController : ApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the Subject and Role written into every trace log entry of this controller.
        /// </summary>
        private IContributor contributor;

        // Injected services
        private INestingService nestingService;

        /// <summary>
        /// Instantiates the controller with dependency injection.
        /// </summary>
        public NestingController(IDbParams dbParams, IContributor contributor, INestingService nestingService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.nestingService = nestingService;
        }

        /// <summary>
        /// Returns the nestings.
        /// </summary>
        [HttpGet]
        [Route("nestings")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(IEnumerable<NestingDto>))]
        [Swagger(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetNestings(int companyId = -1, int fabjobId = -1, ProjectStatusFilter projectStatusFilter = ProjectStatusFilter.AnyActive)
        {
            Log.WriteLog(LogEventType.TRACE, "GET request made by '" + contributor.Subject + "'  '" + contributor.Role + "' to retrieve nestings", GetType().Name);

            // ToList materializes the result once so Count can be checked; the null-conditional
            // keeps a null service result as null instead of throwing. companyId and fabjobId
            // default to -1 and are forwarded as they are.
            var projects = nestingService.GetNestings(companyId, fabjobId, projectStatusFilter)?.ToList();

            // Null and an empty list are treated alike: a filter that matches no nesting yields
            // 404 rather than an empty 200.
            if (projects != null && projects.Count > 0)
                return Ok(projects);

            // Unlike the offcut endpoint below, the message here goes through Traduction.TradWord, so
            // clients get localized text.
            return Content(HttpStatusCode.NotFound, Traduction.TradWord(ErrorCode.NotFound.ToString()));
        }

        /// <summary>
        /// Returns the plate offcuts.
        /// </summary>
        [HttpGet]
        [Route("plateoffcuts")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(IEnumerable<PlateOffcutDto>))]
        [Swagger(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPlateOffcuts(
            int companyId, int profileId, int materialId, double length, double width,
            int treatmentId = -1, bool searchInStockLevel = false, int storageId = -1, int locationId = -1, 
            string trackingNumber = null, DateTime? dateTime = null)
        {
            // The trace text lists the size and material arguments, but not storageId, locationId,
            // trackingNumber or dateTime, which still reach the service.
            var chk = $"GET request made PlateOffcuts ({companyId}, {profileId}, {materialId}, {treatmentId}, {length}, {width}, {searchInStockLevel}) by '" + contributor.Subject + "'  '" + contributor.Role + "'";
            Log.WriteLog(LogEventType.TRACE, chk, GetType().Name);

            var plateoffcuts = nestingService.GetPlateOffcuts(companyId, profileId, materialId, treatmentId, length, width, searchInStockLevel, storageId, locationId, trackingNumber, dateTime);

            // Only null counts as not found here, so an empty collection is still returned with
            // 200.
            if (plateoffcuts == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(plateoffcuts);
        }
    }
}
