/*
 * Serves indicator values for a company. The single POST action reads the requested indicators
 * from the body and passes them, with companyId, to the injected indicators service. It answers
 * 200 with the list, 404 when the list is null or empty, and 500 through ExceptionContent when the
 * service throws. The caller's subject and role are logged before the call.
 */
using GarteVia.API.Filters;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using ZalneBex.Enums;
using ValvoNia.Base;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Shares its route prefix with the delivery endpoints, so this action is served at
    /// api/sp/backend/stock/indicators.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class IndicatorsController : BackendApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private Random random;
        private IIndicatorsService indicatorsService;

        public IndicatorsController(IDbParams dbParams, IContributor contributor
            , IIndicatorsService indicatorsService)
        {
            DateTime now = DateTime.Now;
            // Seeding with the current millisecond gives only 1000 distinct seeds, so controllers
            // created in the same millisecond get the same sequence.
            random = new Random(now.Millisecond);
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.indicatorsService = indicatorsService;
        }

        /// <summary>
        /// Only Authorize guards this action; it has no ContributorAuthorize module check like the
        /// delivery endpoints. When the query omits companyId, -1 is passed to the service as
        /// given.
        /// </summary>
        [Route("indicators")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<SimpleIndicatorDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult GetIndicators([FromBody] SimpleIndicatorRequestDto requestedIndicators, int companyId = -1)
        {
            // Every path, in try or catch, assigns retVal before the single return.
            IHttpActionResult retVal;
            Log.WriteLog(LogEventType.Information, $"GetIndicators(companyId = {companyId}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            try
            {
                List<ISimpleIndicatorDto> result = indicatorsService.GetIndicators(requestedIndicators, companyId);
                if (result == null)
                    retVal = Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                else
                    retVal = Ok(result);
                // Runs after the null check: an empty list also becomes 404, while a null result
                // leaves this comparison false and keeps the earlier 404.
                if (result?.Count <= 0)
                    retVal = Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception e)
            {
                // Any exception from the service, including one raised by a null body, is answered
                // with 500 instead of 404.
                retVal = ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            return retVal;
        }
    }
}
