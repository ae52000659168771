/*
 * Exposes HTTP endpoints for a mobile client to check an employee in and out, check in and out of
 * workstations, and read the last activity, today's operation duration, workstations and
 * companies, and to record a daily mood. Every action has the same shape. It builds a fresh
 * service object with the caller's token from AuthToken, makes one service call, and fills a
 * JsonResult envelope with status, message and data. A SpFeedbackMobileBusinessException becomes a
 * Fail status carrying the exception message; any other exception is logged and becomes an Error
 * status with its message. No state is kept between requests, since each action creates its own
 * service instances.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

using ValvoNia.Base;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Applied at class level, so it covers every action below; AuthToken expects an Authorization
    /// entry in the request properties for each call.
    /// </summary>
    [ChkAuthorize]
    public class ChkController : ApiController
    {
        /// <summary>
        /// CheckinEmployee
        /// </summary>
        [HttpGet, SwaggerOperation("Checkin Employee", Tags = new[] { "Check-In Service" })]
        public JsonResult<string> CheckInEmployee(int empId)
        {
            // The envelope is created before the try so both catch blocks can fill it, and a
            // single return hands back whichever branch ran.
            JsonResult<string> jsonResult = new JsonResult<string>();
            try
            {
                // The token is read inside the try. A missing Authorization property or a null
                // value therefore surfaces as an ordinary exception, is logged, and yields an
                // Error status instead of escaping the action.
                var employeeService = new CheckinService(this.AuthToken);
                // The call's outcome is judged only by whether it throws: if no exception escapes,
                // data is set to the fixed text Success.
                employeeService.CheckInEmployee(empId);
                // Message stays empty on success and carries the exception text on Fail or Error.
                jsonResult.message = "";
                jsonResult.data = "Success";
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                // This handler comes before the general one, so a business failure is reported as
                // Fail with its own message and is not written to the log.
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The log text is joined with no separators, so empId 42 and the message Timeout
                // give Check-In Employee Error42Timeout; the last two arguments are empty strings.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-In Employee Error" + empId.ToString() + ex.Message, "", "");
                // Error differs from Fail, so a client can tell a request the business rules
                // turned down from an unexpected failure.
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            // Every path reaches this return; no exception leaves the action, so the HTTP response
            // carries the envelope whatever happened.
            return jsonResult;
        }

        /// <summary>
        /// Same flow as CheckInEmployee, but data holds the activity info the service returns
        /// instead of the text Success; it shares the Swagger operation name Checkin Employee with
        /// that action.
        /// </summary>
        [HttpGet, SwaggerOperation("Checkin Employee", Tags = new[] { "Check-In Service" })]
        public JsonResult<FeedbackMobileEmployeeActivityInfo> CheckInEmployeeAndGetInfo(int empId)
        {
            JsonResult<FeedbackMobileEmployeeActivityInfo> jsonResult = new JsonResult<FeedbackMobileEmployeeActivityInfo>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                var info = employeeService.CheckInEmployeeAndGetInfo(empId);
                jsonResult.message = "";
                // The service result is placed in data as returned, so a null result is sent with
                // Success status.
                jsonResult.data = info;
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Unlike CheckInEmployee, this log text has no Error word before the id, so empId
                // 42 gives Check-In Employee42 followed at once by the message.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-In Employee" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// CheckoutEmployee
        /// </summary>
        [HttpGet, SwaggerOperation("Checkout Employee", Tags = new[] { "Check-In Service" })]
        public JsonResult<string> CheckOutEmployee(int empId)
        {
            JsonResult<string> jsonResult = new JsonResult<string>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                // The second and third arguments are fixed to null and false, so callers of this
                // endpoint cannot set them.
                employeeService.CheckOutEmployee(empId, null, false);
                jsonResult.message = "";
                jsonResult.data = "Success";
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-Out Employee" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        /// <summary>
        /// Check-out counterpart of CheckInEmployeeAndGetInfo: one service call performs the
        /// check-out and returns the activity info placed in data.
        /// </summary>
        [HttpGet, SwaggerOperation("Checkout Employee", Tags = new[] { "Check-In Service" })]
        public JsonResult<FeedbackMobileEmployeeActivityInfo> CheckOutEmployeeAndGetInfo(int empId)
        {
            JsonResult<FeedbackMobileEmployeeActivityInfo> jsonResult = new JsonResult<FeedbackMobileEmployeeActivityInfo>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                var info = employeeService.CheckOutEmployeeAndGetInfo(empId);
                jsonResult.message = "";
                jsonResult.data = info;
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Uses the same log text as CheckOutEmployee, so the log alone does not show which
                // of the two check-out actions failed.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-Out Employee" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        /// <summary>
        /// CheckIn Workstation
        /// </summary>
        [HttpGet, SwaggerOperation("Check In Workstation", Tags = new[] { "Check-In Service" })]
        public JsonResult<string> CheckInWorkstation(int empId, int wsId)
        {
            JsonResult<string> jsonResult = new JsonResult<string>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                // No validation is done here; the service call decides, and the type of any
                // exception it throws picks Fail or Error.
                employeeService.CheckInWorkstation(empId, wsId);
                jsonResult.message = "";
                jsonResult.data = "Success";
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Only wsId goes into the log text, so a logged failure does not show which
                // employee made the call.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-In Workstation:" + wsId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        /// <summary>
        /// Gets Information of Employee Last Activity(Current Activity)
        /// </summary>
        [HttpGet, SwaggerOperation("Last Employee Activity", Tags = new[] { "Check-In Service" })]
        public JsonResult<FeedbackMobileEmployeeActivityInfo> GetLastEmployeeActivity(int empId)
        {
            JsonResult<FeedbackMobileEmployeeActivityInfo> jsonResult = new JsonResult<FeedbackMobileEmployeeActivityInfo>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                var result = employeeService.GetLastEmployeeActivity(empId);
                // The result is passed through unchanged, so whatever the service returns,
                // including null, is sent with Success status.
                jsonResult.data = result;
                jsonResult.message = "";
                jsonResult.status = JsonResult<List<FeedbackMobileEmployeeActivityInfo>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Get Last Employee Activity:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Gets Information of Employee Last Activity(Current Activity)
        /// </summary>
        [HttpGet, SwaggerOperation("Last Employee Activity Status", Tags = new[] { "Check-In Service" })]
        public JsonResult<string> GetLastEmployeeActivityStatus(int empId)
        {
            JsonResult<string> jsonResult = new JsonResult<string>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                // Defaults to false, which is what the service receives when no configuration
                // exists for the employee.
                var fetchDataFromPLM = false;

                // A new EmployeeServiceCached is made for each request and asked for this
                // employee's configuration; only its EmployeeAttendanceAnalysis flag is used here.
                EmployeeServiceCached employeeServiceCached = new EmployeeServiceCached();
                var configFbk = employeeServiceCached.GetConfigurationFbk(empId);
                // A null configuration is not treated as an error: the flag keeps its default and
                // the call goes on.
                if (configFbk != null)
                {
                    fetchDataFromPLM = configFbk.EmployeeAttendanceAnalysis;
                }

                // The flag read above is what selects the service's behaviour, so the same empId
                // can give different results as its configuration changes.
                var result = employeeService.GetLastEmployeeActivityStatus(empId, fetchDataFromPLM);
                jsonResult.message = "";
                jsonResult.data = result;
                jsonResult.status = JsonResult<List<FeedbackMobileEmployeeActivityInfo>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "GetLastEmployeeActivityStatus" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Gets Today Operation Duration
        /// </summary>
        [HttpGet, SwaggerOperation("Today operation duration", Tags = new[] { "Check-In Service" })]
        public JsonResult<int> GetWsTodayOperationDuration(int empId, int wsId)
        {
            JsonResult<int> jsonResult = new JsonResult<int>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                var result = employeeService.GetWsTodayOperationDuration(empId, wsId);
                jsonResult.message = "";
                jsonResult.data = result;
                jsonResult.status = JsonResult<List<FeedbackMobileEmployeeActivityInfo>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                // Data is an int and cannot be null, so 0 is stored on failure; a client must
                // check status to tell a zero duration from a failed call.
                jsonResult.data = 0;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Today operation duration:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = 0;
            }
            return jsonResult;
        }

        /// <summary>
        /// CheckOut Workstation
        /// </summary>
        [HttpGet, SwaggerOperation("Checkout Workstation", Tags = new[] { "Check-In Service" })]
        public JsonResult<string> CheckOutWorkstation(int empId, int wsId)
        {
            JsonResult<string> jsonResult = new JsonResult<string>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                // Mirrors CheckInWorkstation: both ids go to the service unchecked and only wsId
                // is logged on an unexpected failure.
                employeeService.CheckOutWorkstation(empId, wsId);
                jsonResult.message = "";
                jsonResult.data = "Success";
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Check-Out Workstation:" + wsId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Get Workstations By Company
        /// </summary>
        [HttpGet, SwaggerOperation("Workstations", Tags = new[] { "Check-In Service" })]
        public JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>> Workstations(int empId, int cpyId)
        {
            JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>> jsonResult = new JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>();
            try
            {
                var feedbackService = new FeedbackMobileService(this.AuthToken);
                // The third argument is fixed to true here; WorkstationsShp gets its list from
                // ShippingMobileService instead and passes only the two ids.
                var workstations = feedbackService.GetWorkstations(empId, cpyId, true);
                jsonResult.message = "";
                jsonResult.data = workstations;
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Both ids are logged with labels, so cpyId 3 and empId 42 give Get workstations
                // Cpy Id:3 EmpId:42 followed directly by the message.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Get workstations Cpy Id:" + cpyId.ToString() + " EmpId:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Shares the Swagger operation name Workstations with the action above but reads from
        /// ShippingMobileService; the variable keeps the name feedbackService.
        /// </summary>
        [HttpGet, SwaggerOperation("Workstations", Tags = new[] { "Check-In Service" })]
        public JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>> WorkstationsShp(int empId, int cpyId)
        {
            JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>> jsonResult = new JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>();
            try
            {
                var feedbackService = new ShippingMobileService(this.AuthToken);
                var workstations = feedbackService.GetShippingWorkstations(empId,cpyId);
                jsonResult.message = "";
                jsonResult.data = workstations;
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The SHP marker in the log text separates these failures from those logged by
                // Workstations.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Get workstations SHP Cpy Id:" + cpyId.ToString() + " EmpId:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Workstation>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Get Companies By Employee Id
        /// </summary>
        [HttpGet, SwaggerOperation("Companies", Tags = new[] { "Check-In Service" })]
        public JsonResult<List<Jalvavel.Processes.Api.Model.Company>> Companies(int empId)
        {
            JsonResult<List<Jalvavel.Processes.Api.Model.Company>> jsonResult = new JsonResult<List<Jalvavel.Processes.Api.Model.Company>>();
            try
            {
                var feedbackService = new FeedbackMobileService(this.AuthToken);
                // Only empId is needed; the companies list is returned as data with no filtering
                // or sorting in this action.
                var companies = feedbackService.GetCompaniesByEmployeeId(empId);
                jsonResult.message = "";
                jsonResult.data = companies;
                jsonResult.status = JsonResult<Jalvavel.Processes.Api.Model.Company>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Company>>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Companies of EmpId:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<List<Jalvavel.Processes.Api.Model.Company>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        /// <summary>
        /// The only PUT action in the class; its two int parameters bind from the URI by default in
        /// Web API, and mood is passed on without any range check.
        /// </summary>
        [HttpPut, SwaggerOperation("Set today employee mood", Tags = new[] { "Check-In Service" })]
        public JsonResult<bool> SetTodayEmployeeMood(int empId, int mood)
        {
            JsonResult<bool> jsonResult = new JsonResult<bool>();
            try
            {
                var employeeService = new CheckinService(this.AuthToken);
                // Success with data false is possible: status reflects that no exception escaped,
                // while data holds the service's own answer.
                bool isSuccessful = employeeService.SetTodayEmployeeMood(empId, mood);
                jsonResult.data = isSuccessful;
                jsonResult.message = "";
                jsonResult.status = JsonResult<bool>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<bool>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                // False also stands for failure, so data alone cannot tell a failed call from a
                // false answer; status must be read too.
                jsonResult.data = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Set Today Employee Mood:" + empId.ToString() + ex.Message, "", "");
                jsonResult.status = JsonResult<FeedbackMobileEmployeeActivityInfo>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = false;
            }
            return jsonResult;
        }
        /// <summary>
        /// Read by every action inside its try block, so the exceptions noted below end in the
        /// Error branch and are logged with the request's id.
        /// </summary>
        public string AuthToken
        {
            // The indexer on Request.Properties throws KeyNotFoundException when ChkAuthorize never
            // stored "Authorization" for the request. ToString() throws if the stored value is null.
            get { return Request.Properties["Authorization"].ToString(); }
        } 
    }
}
