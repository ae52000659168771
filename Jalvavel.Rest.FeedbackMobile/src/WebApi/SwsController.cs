/*
 * Serves three authenticated GET endpoints tagged "Monitoring Service" that return a company list,
 * a workstation list, or a single workstation. Each action follows the same path: create a
 * JsonResult envelope, build a MonitoringService from the request's AuthToken, call one service
 * method, and put its result in data with status "Success" and an empty message. A
 * SpFeedbackMobileBusinessException becomes "Fail" with its message, and any other exception is
 * logged and becomes "Error". Nothing is kept between requests; the only dependency is the token
 * found in the request properties when the action runs.
 */
using Swashbuckle.Swagger.Annotations;
using System;
using System.Net;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using System.Collections.Generic;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Processes.Api.Model;


namespace Jalvavel.Rest.FeedbackMobile.WebApi
{
    /// <summary>
    /// This is a class-level attribute, so it applies to all three actions; AuthToken depends on a
    /// request property being present when an action runs.
    /// </summary>
    [SwsAuthorize]
    public class SwsController : ApiController
    {
        #region GET Methods

        [HttpGet]
        [SwaggerOperation("MonitoringCompanies", Tags = new[] { "Monitoring Service" })]
        public JsonResult<List<Company>> MonitoringCompanies(int empId)
        {
            // The envelope is created before the try so both catch blocks can fill it and the
            // single return below always has a value.
            var jsonResult = new JsonResult<List<Company>>();
            try
            {
                // A new MonitoringService is created per call and given the token read from the
                // request properties.
                MonitoringService monitoringService = new MonitoringService(AuthToken);

                var monitoringCompany = monitoringService.GetCompaniesByEmployeeId(empId);

                jsonResult.status = JsonResult<List<Company>>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = monitoringCompany;
            }
            catch (SpFeedbackMobileBusinessException fmbx)
            {
                // Business exceptions are caught before the general handler, which the compiler
                // requires since they derive from Exception. They become Fail with the service's
                // message and are not logged.
                jsonResult.status = JsonResult<List<Company>>.Status.Fail.ToString();
                jsonResult.message = fmbx.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Unexpected failures are logged with the employee id and exception text, then
                // returned as Error with the same message.
                Log.WriteLog(LogEventType.Error, "MonitoringCompanies Error - [" + empId + ex.Message);
                jsonResult.status = JsonResult<List<Company>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        [HttpGet]
        [SwaggerOperation("MonitoringWorkstations", Tags = new[] { "Monitoring Service" })]
        public JsonResult<List<MonitoringWorkstationItem>> MonitoringWorkstations(int empId, int cpyId)
        {
            var jsonResult = new JsonResult<List<MonitoringWorkstationItem>>();
            try
            {
                MonitoringService monitoringService = new MonitoringService(AuthToken);

                // Takes both the employee and company ids; the returned list goes into data
                // unchanged.
                var monitoringCompany = monitoringService.GetMonitoringWorkstations(empId, cpyId);

                jsonResult.status = JsonResult<List<MonitoringWorkstationItem>>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = monitoringCompany;
            }
            catch (SpFeedbackMobileBusinessException fmbx)
            {
                jsonResult.status = JsonResult<List<MonitoringWorkstationItem>>.Status.Fail.ToString();
                jsonResult.message = fmbx.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "MonitoringCompanies Error - [" + cpyId + "|" + empId + ex.Message);
                jsonResult.status = JsonResult<List<MonitoringWorkstationItem>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        [HttpGet]
        [SwaggerOperation("MonitoringWorkstation", Tags = new[] { "Monitoring Service" })]
        public JsonResult<MonitoringWorkstationItem> MonitoringWorkstation(int empId, int cpyId, int wsId, int languageId = -1)
        {
            var jsonResult = new JsonResult<MonitoringWorkstationItem>();
            try
            {
                MonitoringService monitoringService = new MonitoringService(AuthToken);

                // Defaults to ANGLAIS_US. The default languageId of -1 fails the >= 0 test and
                // keeps it, as does any value Enum.IsDefined rejects; for example, 5 stays
                // ANGLAIS_US unless 5 is a declared Langue value, in which case it is cast.
                var language = Langue.ANGLAIS_US;
                if (languageId >= 0 && Enum.IsDefined(typeof(Langue), languageId))
                    language = (Langue)languageId;

                var monitoringWorkstation = monitoringService.GetMonitoringWorkstation(empId, cpyId, wsId, language);

                jsonResult.status = JsonResult<MonitoringWorkstationItem>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = monitoringWorkstation;
            }
            catch (SpFeedbackMobileBusinessException fmbx)
            {
                jsonResult.status = JsonResult<MonitoringWorkstationItem>.Status.Fail.ToString();
                jsonResult.message = fmbx.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Logs the company, employee and workstation ids, pipe-separated, followed by the
                // exception message.
                Log.WriteLog(LogEventType.Error, $"MonitoringCompanies Error - [{cpyId}|{empId}|{wsId}|" + ex.Message);
                jsonResult.status = JsonResult<MonitoringWorkstationItem>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        #endregion GET Methods      

        #region Properties
        /// <summary>
        /// Every action reads this to construct its MonitoringService.
        /// </summary>
        public string AuthToken
        {
            get
            {
                // Throws if the authorize filter did not store "AuthorisationToken"; that exception
                // comes back as Error from the action.
                return this.Request.Properties["AuthorisationToken"].ToString();
            }
        }
        #endregion Properties  
    }
}
