/*
 * Serves a PATCH endpoint that returns module and function rights for a user or an employee. A
 * positive UserId in the body takes precedence, then a positive EmployeeId. When neither is set,
 * the caller's own dbParams.UserId is used. Found rights are returned with 200; otherwise the body
 * is the text "NotFound" with 404.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Rights;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace GarteVia.Cn.API.Controllers
{
    [RoutePrefix("api/sp/backend/rights")]
    public class RightsController : BackendApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        IBaseInfoService baseInfoService;

        public RightsController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseService;
        }

        [Route("contributor")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(ContributorRightsDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetContributorRights([FromBody] RightsArgs rightsArgs)
        {
            Log.WriteLog(
                LogEventType.Info,
                $"Contributor pulling rights Subject: {contributor.Subject}, ContributorRole: {contributor.Role}, Param: "
                , GetType().Name);
            IContributorRightsDto contributorRights = null;
            int userId = 0;
            int employeeId = 0;

            userId = rightsArgs.UserId;
            employeeId = rightsArgs.EmployeeId;

            // Worked example: UserId 0, EmployeeId 0 and dbParams.UserId 42 make userId 42. If
            // EmployeeId were 7 instead, there is no fallback and the employee rights are queried.
            if (!(userId > 0) && !(employeeId > 0) && dbParams.UserId > 0)
            {
                Log.WriteLog(LogEventType.Info, $"Requesting user id: {dbParams.UserId}", GetType().Name);
                userId = dbParams.UserId;
                // Written back because the service receives rightsArgs, not the local variable.
                rightsArgs.UserId = userId;
            }

            // When both ids are positive, only the user rights are fetched.
            if (userId > 0)
                contributorRights = baseInfoService.GetUserModuleFunctionRights(rightsArgs);
            else if (employeeId > 0)
                contributorRights = baseInfoService.GetEmployeeModuleFunctionRights(rightsArgs);

            // A null result gives 404, whether the service found nothing or no positive id was
            // available at all.
            if (contributorRights != null)
                return Ok(contributorRights);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
