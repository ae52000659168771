/*
 * Serves the feedback app's read requests as HTTP GET actions on a Web API controller, and wraps
 * each reply in a JsonResult envelope of status, message and data. Each action creates the
 * envelope, calls a service where it needs data, and on success sets status Success with the
 * service result. A SpFeedbackMobileBusinessException becomes status Fail with the exception
 * message and null data, and is not logged. Any other exception is logged as a warning and becomes
 * status Error. Five actions create a new FeedbackMobileService per call from the controller's
 * AuthToken; the employee lookup uses EmployeeService instead.
 */
using System.Collections.Generic;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile
{
    [FbkAuthorize]
    public partial class FbkController : ApiController
    {
        #region Misc.

        /// <summary>
        /// RestSessionTimeOut
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : Ok
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("ResetSessionTimeout", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> ResetSessionTimeout()
        {
            // The envelope is created before the try so that both catch blocks can fill it and the
            // single return at the end always has an object to send.
            JsonResult<string> jsonResult = new JsonResult<string>();
            

            try
            {

                // No lookup happens here: the reply is a fixed Success envelope whose message and
                // data are both "Ok".
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
                jsonResult.message = "Ok";
                jsonResult.data = "Ok";

            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // Business exceptions map to Fail and pass their own message to the client. Unlike
                // the general handler below, this handler writes no log entry.
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // Unexpected exceptions are logged at Warning level and then reported as Error,
                // with the raw exception message sent to the client and data cleared.
                Log.WriteLog(LogEventType.Warning, "Exception Message : " + e.Message.ToString());
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }

           

            // Both the success path and the two handled exception paths end here with the same
            // envelope.
            return jsonResult;
        }
        #endregion Misc.

        #region Employee
        /// <summary>
        /// List Date Employee Infos
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : Employee
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("EmployeeInfos", Tags = new[] { "Feedback Service" })]
        public JsonResult<Employee> EmployeeInfos(int empId, string badgeNumber)
        {
            JsonResult<Employee> jsonResult = new JsonResult<Employee>();
            try
            {
                // The employee is found by badge number through EmployeeService, without the
                // AuthToken-based FeedbackMobileService that the later actions use.
                var employee = new Processes.Plm.Api.Service.EmployeeService().GetEmployeeByBadge(badgeNumber);
                jsonResult.status = JsonResult<Employee>.Status.Success.ToString();
                // In the data actions a successful reply has an empty message; only Fail and Error
                // put exception text there.
                jsonResult.message = "";
                jsonResult.data = employee;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // Fail comes from the business exception type, which is caught before the general
                // handler so it gets its own status.
                jsonResult.status = JsonResult<Employee>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // The badge number goes into the log entry so the failing lookup can be traced,
                // and the exception text follows right after it.
                Log.WriteLog(LogEventType.Warning, "Employee badge : "+ badgeNumber + e.Message.ToString());
                jsonResult.status = JsonResult<Employee>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        #endregion Employee

        #region Companies
        /// <summary>
        /// List Date Companies By empId
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : Company list
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("Companies", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Company>> Companies(int empId)
        {
            JsonResult<List<Company>> jsonResult = new JsonResult<List<Company>>();
            try
            {
                // A new service is built for each request from this controller's AuthToken, so no
                // service instance is shared between calls.
                FeedbackMobileService svc = new FeedbackMobileService(this.AuthToken);
                // Companies are fetched by employee id, and the returned list becomes the data
                // payload.
                List<Processes.Api.Model.Company> co = svc.GetCompaniesByEmployeeId(empId);

                jsonResult.status = JsonResult<Company>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = co;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // The business failure message is returned as is, and data is nulled so clients
                // get no partial list.
                jsonResult.status = JsonResult<Company>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // The employee id is logged ahead of the exception text so the request can be
                // traced.
                Log.WriteLog(LogEventType.Warning, "Companies empId : "+empId.ToString() + e.Message.ToString());
                jsonResult.status = JsonResult<Company>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Object Company By cpyId
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : Company
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("Company", Tags = new[] { "Feedback Service" })]
        public JsonResult<Company> Company(int empId, int cpyId)
        {
            JsonResult<Company> jsonResult = new JsonResult<Company>();
            try
            {
                FeedbackMobileService svc = new FeedbackMobileService(this.AuthToken);
                // The company is fetched by cpyId alone through the per-request service.
                Processes.Api.Model.Company co = svc.GetCompany(cpyId);

                jsonResult.status = JsonResult<Company>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = co;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // The same Fail mapping as the other actions: the message goes to the client, data
                // is null, and nothing is logged.
                jsonResult.status = JsonResult<Company>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // The company id is logged with the exception text.
                Log.WriteLog(LogEventType.Warning, "Company cpyId: "+cpyId.ToString() + e.Message.ToString());
                jsonResult.status = JsonResult<Company>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        #endregion Companies

        #region Configuration
        /// <summary>
        /// Object cmpfeedback cpyId 
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : ConfigurationFbk
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("CompanyConfiguration", Tags = new[] { "Feedback Service" })]
        public JsonResult<ConfigurationFbk> CompanyConfiguration(int empId, int cpyId)
        {
            JsonResult<ConfigurationFbk> jsonResult = new JsonResult<ConfigurationFbk>();
            try
            {
                FeedbackMobileService svc = new FeedbackMobileService(this.AuthToken);
                // The configuration for cpyId becomes the data payload directly, with no mapping
                // in the controller.
                ConfigurationFbk config = svc.GetConfiguration(cpyId);

                jsonResult.status = JsonResult<ConfigurationFbk>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = config;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // A business exception raised while the configuration is read becomes Fail with
                // its message.
                jsonResult.status = JsonResult<ConfigurationFbk>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (System.Exception e)
            {
                // The log entry names the company id whose configuration request failed.
                Log.WriteLog(LogEventType.Warning, "Company configuration link for cpyid : " + cpyId.ToString() + e.Message.ToString());
                jsonResult.status = JsonResult<ConfigurationFbk>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        #endregion Configuration

        #region Workstations

        /// <summary>
        /// List the workstations of the employee for the company
        /// <returns>
        /// Status : Success -- Error -- Fail
        /// Data : Workstation list
        /// </returns>
        /// </summary>
        [HttpGet, SwaggerOperation("Workstations", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> Workstations(int empId, int cpyId)
        {
            JsonResult<List<Workstation>> jsonResult = new JsonResult<List<Workstation>>();
            try
            {
                
                FeedbackMobileService svc = new FeedbackMobileService(this.AuthToken);
                // The list is requested for both the employee and the company, and the third
                // argument is fixed at false for this listing.
                List<Workstation> tc = svc.GetWorkstations(empId, cpyId,false);

                jsonResult.status = JsonResult<Workstation>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = tc;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // On a business failure the client gets Fail and no list at all, not an empty one.
                jsonResult.status = JsonResult<Workstation>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // Both ids are logged so the failing employee and company pair can be found.
                Log.WriteLog(LogEventType.Warning, "Workstation for cpyId " + cpyId.ToString() +" empid "+ empId.ToString() + e.Message.ToString());
                jsonResult.status = JsonResult<Workstation>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Returns one workstation picked by wsId for the given employee and company, filled by
        /// GetProcessingForWorkstation rather than taken from the list above.
        /// </summary>
        [HttpGet, SwaggerOperation("Workstation", Tags = new[] { "Feedback Service" })]
        public JsonResult<Workstation> Workstation(int empId, int cpyId,int wsId)
        {
            JsonResult<Workstation> jsonResult = new JsonResult<Workstation>();
            
            try
            {
                FeedbackMobileService svc = new FeedbackMobileService(this.AuthToken);
                // The service result is placed directly in the data of JsonResult<Workstation>, so
                // its type must fit that payload.
                var ws = svc.GetProcessingForWorkstation(empId, cpyId,wsId);

                jsonResult.status = JsonResult<Workstation>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = ws;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // Business failures for a single workstation follow the same Fail mapping as the
                // list action.
                jsonResult.status = JsonResult<Workstation>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (global::System.Exception e)
            {
                // All three ids are joined into the log text ahead of the exception message.
                Log.WriteLog(LogEventType.Warning, "Workstation for cpyId " + cpyId.ToString() + " empid " + empId.ToString() +"wsid "+wsId.ToString()+ e.Message.ToString());
                jsonResult.status = JsonResult<Workstation>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            // Both success and the handled exception paths return this one envelope, whose status
            // tells the client which branch ran.
            return jsonResult;
        }
        #endregion Workstations

    }
}
