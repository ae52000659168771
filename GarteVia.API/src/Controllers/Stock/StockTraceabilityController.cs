/*
 * Serves two authorized PATCH endpoints that look up stock tracking data for a company from a list
 * of nesting feedback entries sent in the body. Each call logs the caller's subject and role,
 * then, only when the body holds at least one entry, opens a StockInfoRepository with the injected
 * database parameters and hands it the entries as an array. Both return HTTP 200 whatever the
 * outcome, with the repository's result or null.
 */
using Newtonsoft.Json.Linq;
using GarteVia.API.Repositories;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Traceability data information
    /// </summary>
    [RoutePrefix ( "api/sp/backend/stock" )]
    public class StockTraceabilityController : ApiController
    {
        /// <summary>
        /// Database settings handed to a fresh repository on each request; the controller keeps no
        /// connection itself.
        /// </summary>
        private IDbParams dbParams;
        /// <summary>
        /// Caller identity, read here only to put subject and role into log messages.
        /// </summary>
        private IContributor contributor;

        /// <summary>
        /// Get tracking id information from stock database
        /// </summary>
        /// <param name="dbParams">Standard dbparams</param>
        /// <param name="contributor">Contributor defined in application</param>
        public StockTraceabilityController ( IDbParams dbParams, IContributor contributor )
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
        }

        /// <summary>
        /// Load stock tracing id info according to nested feedback info.
        /// </summary>
        /// <param name="companyId">Specifies company owns this data</param>
        /// <param name="barProcessList">Nested feedback info</param>
        [Route ( "trackingids" )]
        [HttpPatch]
        [SwaggerResponse ( HttpStatusCode.OK, type: typeof ( PcsStockInfoList ) )]
        [Authorize]
        public IHttpActionResult GetStockInfoList ( int companyId, [FromBody] IEnumerable<NestingFeedbackInfo> barProcessList )
        {
            // Logged before the body is checked, so calls with an empty body are still recorded.
            Log.WriteLog ( LogEventType.Informative, $"Getting stock info list by {this.contributor.Subject}, role = {this.contributor.Role}", GetType ().Name );
            PcsStockInfoList stockInfoList = null;

            // A null or empty body skips the database, and the response is 200 with a null body
            // rather than an error.
            if ( barProcessList != null && barProcessList.Any () )
            {
                // The repository lives only for this call and is disposed before the result is
                // inspected or logged.
                using ( var repo = new StockInfoRepository ( this.dbParams ) )
                {
                    stockInfoList = repo.GetStockInfoList ( companyId, barProcessList.ToArray () );
                }

                // A null result gets no count message but is still returned as a null body.
                if ( stockInfoList != null )
                {
                    if ( stockInfoList.Count > 0 )
                    {
                        Log.WriteLog ( LogEventType.Informative, $"Got {stockInfoList.Count} stock info(s)", GetType ().Name );
                    }
                    else
                    {
                        Log.WriteLog ( LogEventType.Informative, $"" );
                    }
                }
            }

            return Ok ( stockInfoList );
        }

        /// <summary>
        /// Validate if tracking id is valid or not according given nesting feedback info
        /// </summary>
        /// <param name="companyId">Specifies company owns this data</param>
        /// <param name="trackingId">Tracking ID</param>
        /// <param name="barProcessList">Nested feedback info</param>
        [Route ( "trackingid/validate" )]
        [HttpPatch]
        [SwaggerResponse ( HttpStatusCode.OK, type: typeof ( TrackingIdValidationResult ) )]
        [Authorize]
        public IHttpActionResult ValidateTrackingId ( int companyId, string trackingId, [FromBody] IEnumerable<NestingFeedbackInfo> barProcessList )
        {
            Log.WriteLog ( LogEventType.Informative, $"Validating tracking id {trackingId} by {this.contributor.Subject}, role = {this.contributor.Role}", GetType ().Name );
            TrackingIdValidationResult validateResult = null;

            // Same guard as the list endpoint: without feedback entries nothing is validated and
            // null is returned.
            if ( barProcessList != null && barProcessList.Any () )
            {
                using ( var repo = new StockInfoRepository ( this.dbParams ) )
                {
                    // The tracking id is passed on as received, with no null or empty check in
                    // this method.
                    validateResult = repo.ValidateTrackingId ( companyId, trackingId, barProcessList.ToArray () );
                }

                Log.WriteLog ( LogEventType.Informative, $"Validated tracking id {trackingId} : {validateResult.ValidationError}", GetType ().Name );
            }

            return Ok ( validateResult );
        }
    }
}
