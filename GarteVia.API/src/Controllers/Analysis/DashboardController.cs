/*
 * Serves dashboard cards for a company through an authorized GET action. The action logs the
 * request with the date and the caller's subject and role, then asks the dashboard service for the
 * cards. It answers 200 with the cards, or 404 with the NotFound error code text when the service
 * returns null or an empty list. The constructor injects the dependencies.
 */
using GarteVia.API.Controllers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Analysis;
using ZalneBex.Analysis;
using ZalneBex.Enums;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using ValvoNia.Base.Enums;
using System;

namespace GarteVia.API.Controllers.Analysis
{
    [RoutePrefix("api/sp/backend/analysis/dashboard")]
    public class DashboardController : BackendApiController
    {
        IDbParams dbParams;
        IContributor contributor;
        IDashboardService dashboardService;

        public DashboardController(IDbParams dbParams, IContributor contributor, IDashboardService dashboardService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.dashboardService = dashboardService;
        }

        [Route("cards")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DashboadCardDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetDashboardCards(int companyId, DateTime? date = null)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"Getting dashboard cards for companyId:{companyId}, date {date}, user is {contributor.Subject} with role: {contributor.Role}", GetType().Name);

            var cards = dashboardService.GetDashboardCards(companyId, date);

            // An empty card list is treated like null, so the client gets 404 rather than 200 with
            // an empty array.
            if (cards != null && cards.Count > 0)
            {
                return Ok(cards);
            }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
