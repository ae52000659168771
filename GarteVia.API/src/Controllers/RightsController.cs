/*
 * Serves a PATCH endpoint that returns the module-function rights of a user or an employee. The
 * request body supplies both IDs; when neither is positive, the user ID from the injected database
 * parameters is used instead and written back into the arguments before they go to the service.
 * The user lookup takes precedence over the employee lookup, and a null result from the service
 * becomes a 404 whose body is the error code name.
 */
using Microsoft.IdentityModel.Tokens;
using GarteVia.API.Filters;
using ValvoNia;
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http.Description;
using System.Web.Http;
using Jalvavel.Logic.Objects;
using ValvoNia.Base.Enums;
using ZalneBex;
using ZalneBex.Rights;
using ZalneBex.Enums.Base;

namespace GarteVia.API.Controllers
{
    [RoutePrefix("api/sp/backend/rights")]
    public class RightsController : BackendApiController
    {
        private IBaseInfoService baseInfoService;
        private IDbParams dbParams;
        private IContributor contributor;
        
        /// <summary>
        /// The three dependencies are set once here and kept for the controller's lifetime;
        /// contributor is only read for the log line.
        /// </summary>
        public RightsController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseService)
        {
            this.dbParams = dbParams;
            this.baseInfoService = baseService;
            this.contributor = contributor;
        }

        
        /// <summary>
        /// Gets All User Rights
        /// </summary>
        /// <returns></returns>
        [Route("contributor")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(ContributorRightsDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetContributorRights([FromBody] RightsArgs rightsArgs)
        {
            ZalneBex.Rights.IContributorRightsDto ret = null;

            Log.WriteLog(LogEventType.Information, $"Verify user: {contributor.Subject} rights to role: {contributor.Role}", this.GetType().Name);
            ErrorCode er = ErrorCode.NotFound;

            int userId = rightsArgs.UserId;
            int employeeId = rightsArgs.EmployeeId;

            // The fallback applies only when neither ID is positive: UserId 0, EmployeeId 0 and
            // dbParams.UserId 42 give userId 42, while an EmployeeId of 5 skips it.
            if (userId <= 0 && employeeId <= 0 && dbParams.UserId > 0)
            {
                Log.WriteLog(LogEventType.Information, $"userId Not Found in token checking by user_role user Id: {dbParams.UserId}", this.GetType().Name);

                userId = dbParams.UserId;
                // The service reads rightsArgs, not the local, so the fallback ID has to be copied
                // into it.
                rightsArgs.UserId = userId;
            }

            // When both IDs are positive, only the user lookup runs.
            if (userId > 0)
            {
                ret = baseInfoService.GetUserModuleFunctionRights(rightsArgs);
            } else if (employeeId > 0)
            {
                ret = baseInfoService.GetEmployeeModuleFunctionRights(rightsArgs);
            }

            if (ret != null)
                return Ok(ret);

            // Reached when neither ID is positive or the service returns null; er is never
            // reassigned, so the body is always the NotFound name.
            return Content(HttpStatusCode.NotFound, er.ToString());
        }


    }
}
