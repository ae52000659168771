/*
 * Answers authenticated requests for a company's configuration: parameter values by name, and the
 * stock-deliveries configuration. Each action logs the caller's subject and role, then calls the
 * injected base-info service. A null or empty result becomes 404, with the NotFound error code
 * name as the body.
 */
using Swashbuckle.Swagger.Annotations;
using GarteVia.API.Filters;
using Jalvavel.Logic.Objects;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Logic.Mappers.Exceptions;
using Jalvavel.Logic.Services.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// Each action's Route attribute is appended to this prefix, giving for example
    /// api/sp/backend/conf/parameters.
    /// </summary>
    [RoutePrefix("api/sp/backend/conf")]
    public class ConfigurationController : ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBaseInfoService baseInfoService;

        public ConfigurationController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseService)
        {
            this.dbParams = dbParams;
            baseInfoService = baseService;
            this.contributor = contributor;
        }

        /// <summary>
        /// PATCH carries the parameter-name array in the request body. As a simple type, companyId
        /// is bound from the URI.
        /// </summary>
        [Route("parameters")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(IEnumerable<ParameterDto>))]
        [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetParameters(int companyId, [FromBody]string[] paramNames)
        {
            Log.WriteLog(LogEventType.Information, "Request: " + contributor.Subject + " " + contributor.Role + " ParamNames", this.GetType().Name);

            List<IParameterDto> paramList = null;

            // When the service returns null, the null-conditional leaves paramList null, so the
            // request falls through to the 404 response.
            var values = baseInfoService.GetParameters(companyId, paramNames);
            paramList = values?.ToList();

            // An empty or null result gives 404 with the NotFound code name as body.
            if (paramList != null && paramList.Count > 0)
                return Ok(paramList);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("stock/deliveries")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(StockDeliveriesConfigurationDto))]
        [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetStockDeliveriesConfiguration(int companyId)
        {
            Log.WriteLog(LogEventType.Information, "Request: " + contributor.Subject + " " + contributor.Role + " ParamNames", this.GetType().Name);

            // Zero or negative ids get a 400 before the service is called. For example,
            // companyId=0 returns "Please set 'companyId'."
            if (companyId <= 0 )
            {
                return BadRequest("Please set 'companyId'.");
            }

            var config = baseInfoService.GetStockDeliveriesConfiguration(companyId);

            if (config != null)
                return Ok(config);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
