/*
 * Saves, deletes and lists link web data records through the injected ILinkWebDataService, behind
 * authorized endpoints. Each action logs the caller's subject and role, calls the service once,
 * and maps the result to 200 or 400. No try/catch is used, so a service exception leaves the
 * action and is handled by the Web API pipeline.
 */
using Autofac;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.LinkWebData;
using ZalneBex.Base;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace GarteVia.API.Controllers
{
    [RoutePrefix("api/sp/backend/linkwebapi")]
    public class LinkWebApiController : ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBaseInfoService baseInfoService;
        private ILinkWebDataService linkWebDataService;

        public LinkWebApiController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseInfoService, ILinkWebDataService linkWebDataService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseInfoService;
            this.linkWebDataService = linkWebDataService;
        }

        /// <summary>
        /// Returns only the Id of the saved record. dataDto has no FromBody attribute, but Web API
        /// binds complex parameter types from the body by default.
        /// </summary>
        [Route("savewebdata")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(int))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult SaveWebData(LinkWebDataDto dataDto)
        {
            Log.WriteLog(LogEventType.Information, $"LinkWebApiController, SaveWebData({contributor.Subject},{contributor.Role})", GetType().Name);

            var data = linkWebDataService.SaveWebData(dataDto);

            // A null result from the service yields 400 with the number -1 in the body instead of
            // an Id.
            if (data != null )
            {
                return Ok(data.Id);
            }

            return Content(HttpStatusCode.BadRequest, -1);
        }

        /// <summary>
        /// Id is a simple type, so it is bound from the query string.
        /// </summary>
        [Route("deletewebdata")]
        [HttpDelete]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(int))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult DeleteWebData(int Id)
        {
            Log.WriteLog(LogEventType.Information, $"LinkWebApiController, DeleteWebData({contributor.Subject},{contributor.Role})", GetType().Name);

            int ret = 0;

            ret = linkWebDataService.DeleteWebData(Id);

            // Any non-negative service result is returned with 200, including 0. Only a negative
            // value gives 400, with 0 as the body.
            if (ret >= 0)
            {
                return Ok(ret);
            }

            return Content(HttpStatusCode.BadRequest, 0);
        }

        /// <summary>
        /// Builds the service's query parameters from the query string. The action and flux filters
        /// default to Unknown and All when they are omitted.
        /// </summary>
        [Route("getwebdatalist")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<LinkWebDataDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetWebDataList(DateTime startDate, DateTime endDate, 
                                                LinkWDataAction linkWDataAction = LinkWDataAction.Unknown, LinkWDataFluxShow linkWDataFluxShow = LinkWDataFluxShow.All, 
                                                string inTextFilter = null)
        {
            Log.WriteLog(LogEventType.Information, $"LinkWebApiController, GetWebDataList({contributor.Subject},{contributor.Role})", GetType().Name);

            LinkWebDataGetListParameterDto parmQry = new LinkWebDataGetListParameterDto();

            // The range is copied only when start is not after end. A start later than the end
            // leaves parmQry's dates at their initial values instead of being rejected.
            if (startDate <= endDate)
            {
                parmQry.StartDate = startDate;
                parmQry.EndDate = endDate;
            }
            parmQry.FluxType = linkWDataAction;
            parmQry.FluxShow = linkWDataFluxShow;
            // A null or empty filter leaves InTextFilter unset.
            if (! string.IsNullOrEmpty(inTextFilter))
            {
                parmQry.InTextFilter = inTextFilter;
            }

            var data = linkWebDataService.GetAllWebData(parmQry);

            // Only a null result gives 400 with 0. An empty list is still returned with 200.
            if (data != null)
            {
                return Ok(data);
            }

            return Content(HttpStatusCode.BadRequest, 0);
        }
    }
}
