/*
 * Exposes the time-tracking actions of the feedback mobile API: starting tracking for bundles or
 * for an operation, stopping or cancelling an operation, pausing and resuming a production, and
 * reading an employee's jobs. Each action forwards its arguments to the matching
 * FeedbackMobileService method and wraps the outcome in a JsonResult envelope holding status, data
 * and message. A SpFeedbackMobileBusinessException becomes status Fail with its message and no log
 * entry, while any other exception is logged and becomes status Error. Because every exception is
 * caught inside the action, failures reach the client through the envelope's status field rather
 * than as thrown exceptions.
 */
using System;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Processes.Api.Model;
using System.Web;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using System.Net.Http;
using Jalvavel.Rest.FeedbackMobile.Security;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Every action reads the auth header through AuthToken and builds a fresh
    /// FeedbackMobileService with it, so no service state is shared between requests.
    /// </summary>
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        // AuthToken: one copy, in FbkController.GetProcessingsForWorkstationAndBundle.cs (the token FbkAuthorize stores in the request properties).

        [HttpPut]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("StartTrackingForBundles", Tags = new String[] { "Feedback Service" })]
        public JsonResult<Bundles> StartTrackingForBundles(int empId, int cpyId, int wsId, Bundles bundles, bool create)
        {
            // The envelope is created before the try block so that the success path and both catch
            // blocks fill and return the same object.
            var jRes = new JsonResult<Bundles>();
            try
            {
                // The service is built inside the try block, so an exception from its constructor
                // is caught and reported as Error like any other failure.
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // The create flag is passed through unchanged; what it changes is decided by the
                // service.
                var _Data = _Service.StartTrackingForBundles(empId, cpyId, wsId, bundles, create);
                // Status is written as the enum member name via ToString, so clients compare
                // against the strings "Success", "Fail" and "Error".
                jRes.status = JsonResult<Bundles>.Status.Success.ToString();
                jRes.data = _Data;
                // On success the message is an empty string rather than null, while both catch
                // blocks put the exception text here.
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // The business exception catch must stay ahead of catch (Exception), since the
                // compiler rejects a more general catch placed before a more specific one. This
                // branch writes no log entry and hands the exception text straight to the client.
                jRes.status = JsonResult<Bundles>.Status.Fail.ToString();
                jRes.message = e.Message;
                // Data is cleared on every failure, so a client can rely on data being null
                // whenever status is not Success.
                jRes.data = null;
            }
            catch (Exception e)
            {
                // The employee, company and workstation ids are logged so a failing request can be
                // matched later; the exception message is appended directly after the last id.
                Log.WriteLog(LogEventType.Error, "StartTrackingForBundles for " + empId + ", cpy : " + cpyId + ", ws : " + wsId + e.Message);
                jRes.status = JsonResult<Bundles>.Status.Error.ToString();
                // The Error branch also returns the raw exception message to the client, not only
                // to the log.
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        /// <summary>
        /// Uses the same envelope pattern and returns the Operation produced by the service.
        /// </summary>
        [HttpPut]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("StartTrackingForOperation", Tags = new String[] { "Operation" })]
        public JsonResult<Operation> StartTrackingForOperation(int empId, int cpyId, Operation operation)
        {
            var jRes = new JsonResult<Operation>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                var _Data = _Service.StartTrackingForOperation(empId, cpyId, operation);
                jRes.status = JsonResult<Operation>.Status.Success.ToString();
                jRes.data = _Data;
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<Operation>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                // Only the employee and company ids are logged here, since the operation body is
                // not included in the message.
                Log.WriteLog(LogEventType.Error, "StartTrackingForBundle for employee " + empId + ", company : " + cpyId + e.Message);
                jRes.status = JsonResult<Operation>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        /// <summary>
        /// Returns the string the service produces for the stopped operation as data.
        /// </summary>
        [HttpPut]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("StopTrackingForOperation", Tags = new String[] { "Operation" })]
        public JsonResult<String> StopTrackingForOperation(int empId, Operation operation)
        {
            var jRes = new JsonResult<String>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // Both the employee id and the operation are forwarded to the service.
                var _Data = _Service.StopTrackingForOperation(empId, operation);
                jRes.status = JsonResult<String>.Status.Success.ToString();
                jRes.data = _Data;
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<String>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "StopTrackingForOperation for employee " + empId + " " + e.Message);
                jRes.status = JsonResult<String>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        [HttpPut]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("CancelTrackingForOperation", Tags = new String[] { "Operation" })]
        public JsonResult<String> CancelTrackingForOperation(int empId, Operation operation)
        {
            var jRes = new JsonResult<String>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // Only the operation is forwarded to the service; empId is taken from the request
                // but is not passed on. The call returns nothing, so there is no result to copy
                // into data.
                _Service.CancelTrackingForOperation(operation);
                jRes.status = JsonResult<String>.Status.Success.ToString();
                jRes.message = "";
                // Data is set to an empty string on success, keeping it distinct from the null
                // that the failure branches set.
                jRes.data = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<String>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                // A null body is logged as "null" in place of the id, so the log call itself cannot
                // throw from inside the catch block.
                Log.WriteLog(LogEventType.Error, "CancelTrackingForOperation : " + (operation == null ? "null" : operation.Id.ToString()) + e.Message);
                jRes.status = JsonResult<String>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        /// <summary>
        /// A read-only GET that returns the jobs the service finds for the given employee.
        /// </summary>
        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("GetEmployeeJobsDetails", Tags = new String[] { "Feedback Service" })]
        public JsonResult<TimeTrackingJobs> GetEmployeeJobsDetails(int empId)
        {
            var jRes = new JsonResult<TimeTrackingJobs>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // The employee id is the only input; the result is returned unchanged as data.
                var _Data = _Service.GetEmployeeJobsDetails(empId);
                jRes.status = JsonResult<TimeTrackingJobs>.Status.Success.ToString();
                jRes.data = _Data;
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<TimeTrackingJobs>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "GetEmployeeJobsDetails for employee " + empId + " " + e.Message);
                jRes.status = JsonResult<TimeTrackingJobs>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("PauseTracking", Tags = new String[] { "Feedback Service" })]
        public JsonResult<string> PauseTracking(int empId, int prodId, int breakId)
        {
            
            var jRes = new JsonResult<string>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // A breakId of zero or below means no break. For example, breakId = 0 calls
                // PauseTracking(prodId, null), while breakId = 7 calls PauseTracking(prodId, 7).
                int? _BreakId = null;
                if (breakId > 0 )
                {
                    _BreakId = breakId;
                }
                // Only the production id and the mapped break id reach the service; empId is not
                // forwarded.
                _Service.PauseTracking(prodId, _BreakId);

                jRes.status = JsonResult<String>.Status.Success.ToString();
                // The service returns nothing, so a fixed confirmation text is sent as data on
                // success.
                jRes.data = "PauseTracking OK";
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<string>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                // The log records the breakId as received, so a request without a break shows 0
                // here, not null.
                Log.WriteLog(LogEventType.Error, "PauseTracking for prod : " + prodId +" , break : " + breakId + e.Message);
                jRes.status = JsonResult<String>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }

        /// <summary>
        /// A GET that resumes a paused production and returns the ProductionEntities produced by
        /// the service.
        /// </summary>
        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation("ResumeTracking", Tags = new String[] { "Feedback Service" })]
        public JsonResult<ProductionEntities> ResumeTracking(int empId, int prodId)
        {
            var jRes = new JsonResult<ProductionEntities>();
            try
            {
                FeedbackMobileService _Service = new FeedbackMobileService(AuthToken);
                // Unlike PauseTracking, this call forwards the employee id together with the
                // production id.
                var _Data = _Service.ResumeTracking(empId, prodId);
                jRes.status = JsonResult<ProductionEntities>.Status.Success.ToString();
                jRes.data = _Data;
                jRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                jRes.status = JsonResult<ProductionEntities>.Status.Fail.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }
            catch (Exception e)
            {
                // Only the production id is logged, even though the employee id was also sent to
                // the service.
                Log.WriteLog(LogEventType.Error, "ResumeTracking for prod : " + prodId + e.Message);
                jRes.status = JsonResult<ProductionEntities>.Status.Error.ToString();
                jRes.message = e.Message;
                jRes.data = null;
            }

            return jRes;
        }
    }
}
