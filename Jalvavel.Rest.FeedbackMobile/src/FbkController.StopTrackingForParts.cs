/*
 * Exposes Web API actions that stop, partially stop or cancel tracking for parts, bars and
 * bundles, each a thin wrapper around one FeedbackMobileService call for the given employee and
 * job. Every action builds a new service from the controller's AuthToken, makes one call, and
 * fills a JsonResult envelope. The envelope has three outcomes: Success when the call returns,
 * Fail when it throws SpFeedbackMobileBusinessException, and Error, which is logged, for any other
 * exception. Exceptions do not leave an action, so callers learn of failure from the status field
 * and not from the exception.
 */
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using System;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using Swashbuckle.Swagger.Annotations;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api;


namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : ApiController
    {
        #region Parts Feedback

        /// <summary>
        /// Stops tracking of the given parts for an employee on a job. The service call gives no
        /// value back, so a successful response carries a fixed placeholder string rather than
        /// data.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("StopTrackingForParts", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> StopTrackingForParts(int empId, int jobId, Parts parts)
        {
            // The envelope is created before the try so that every catch branch can fill it and
            // the single return below can send it.
            var feedbackResult = new JsonResult<string>();
            try
            {
                // Execute Parts StopTracking service
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                
                // Any exception from this call skips the success assignments below, so a Success
                // status is set only when the service returns normally.
                feedbackMobService.StopTrackingForParts(empId, jobId, parts);
               
                // On success the message is empty and data holds the literal "Data Nul", not null;
                // in these actions null data appears only alongside a Fail or Error status.
                feedbackResult.message = "";
                feedbackResult.data = "Data Nul";
                feedbackResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // A business exception is reported as Fail with its message passed to the caller
                // and is not logged. This catch must stay before the general one, because C#
                // rejects a specific catch placed after a catch of Exception.
                feedbackResult.status = JsonResult<string>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged. The entry includes empId and jobId so a
                // failing request can be found, and it records only the message, not the stack
                // trace.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed StopTrackingForParts() with errors (empId:" + empId + ", jobId:" + jobId + "):  " + ex.Message);

                // Status is the enum member's name from ToString, so clients compare against
                // strings such as "Success", "Fail" and "Error". Renaming an enum member changes
                // the value they receive.
                feedbackResult.status = JsonResult<string>.Status.Error.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            // This return is reached on every path, because each branch fills the same envelope.
            return feedbackResult;
        }

        /// <summary>
        /// Same flow as the parts version, but for bars. The service method and the log text
        /// differ, while the envelope handling is identical.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("StopTrackingForBars", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> StopTrackingForBars(int empId, int jobId, Bars bars)
        {
            var feedbackResult = new JsonResult<string>();
            try
            {
                // Execute Bars StopTracking service
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                feedbackMobService.StopTrackingForBars(empId, jobId, bars);
                
                feedbackResult.message = "";
                feedbackResult.data = "Data Nul";
                feedbackResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<string>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed StopTrackingForBars() with errors (empId:" + empId + ", jobId:" + jobId + "):  " + ex.Message);

                feedbackResult.status = JsonResult<string>.Status.Error.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            return feedbackResult;
        }

        /// <summary>
        /// Same flow again for bundles. The log text names this action so that entries can be told
        /// apart from the parts and bars versions.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("StopTrackingForBundles", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> StopTrackingForBundles(int empId, int jobId, Bundles bundles)
        {
            var feedbackResult = new JsonResult<string>();
            try
            {
                // Execute Bundle StopTracking service
                var feedbackMobService = new FeedbackMobileService(AuthToken);

                feedbackMobService.StopTrackingForBundles(empId, jobId, bundles);
                
                feedbackResult.message = "";
                feedbackResult.data = "Data Nul";
                feedbackResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<string>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed StopTrackingForBundles() with errors (empId:" + empId + ", jobId:" + jobId + "):  " + ex.Message);

                feedbackResult.status = JsonResult<string>.Status.Error.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            return feedbackResult;
        }

        /// <summary>
        /// Calls the service's partial-stop operation for parts. Its result handling matches
        /// StopTrackingForParts exactly, so only the service method and log text show which
        /// operation failed.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("StopPartialTrackingForParts", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> StopPartialTrackingForParts(int empId, int jobId, Parts parts)
        {
            var feedbackResult = new JsonResult<string>();
            try
            {
                // Execute Parts StopPartialTracking service
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                feedbackMobService.StopPartialTrackingForParts(empId, jobId, parts);
               
                feedbackResult.message = "";
                feedbackResult.data = "Data Nul";
                feedbackResult.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<string>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed StopPartialTrackingForParts() with errors (empId:" + empId + ", jobId:" + jobId + "):  " + ex.Message);

                feedbackResult.status = JsonResult<string>.Status.Error.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            return feedbackResult;
        }

        /// <summary>
        /// Cancels tracking for parts and, unlike the stop actions, returns the Employee the
        /// service produces. It is mapped to HTTP GET and takes only the employee and job ids, with
        /// no body.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CancelTrackingForParts", Tags = new[] { "Feedback Service" })]
        public JsonResult<Employee> CancelTrackingForParts(int empId, int jobId)
        {
            var feedbackResult = new JsonResult<Employee>();
            Employee employee;
            try
            {
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                // The Employee is placed in data as returned, so the response holds whatever the
                // service yields for this employee and job.
                employee = feedbackMobService.CancelTrackingForParts(empId, jobId);

                feedbackResult.message = "";
                feedbackResult.data = employee;
                feedbackResult.status = JsonResult<Employee>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<Employee>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                // This log entry records only jobId, not empId, so the employee must be found by
                // other means when tracing a failure.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed CancelTrackingForParts() with errors (jobId:" + jobId + "):  " + ex.Message);

                // The message is set before the status here, which does not matter, since the
                // envelope is read only after the method returns.
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
                feedbackResult.status = JsonResult<Employee>.Status.Error.ToString();
            }
            return feedbackResult;
        }

        #endregion

        #region Bars Feedback

        /// <summary>
        /// Cancels tracking for bars, using the same Employee envelope and the same three-way
        /// status handling as CancelTrackingForParts.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CancelTrackingForBars", Tags = new[] { "Feedback Service" })]
        public JsonResult<Employee> CancelTrackingForBars(int empId, int jobId)
        {
            var feedbackResult = new JsonResult<Employee>();
            Employee employee;
            try
            {
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                employee = feedbackMobService.CancelTrackingForBars(empId, jobId);

                feedbackResult.message = "";
                feedbackResult.data = employee;
                feedbackResult.status = JsonResult<Employee>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<Employee>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed CancelTrackingForBars() with errors (jobId:" + jobId + "):  " + ex.Message);

                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
                feedbackResult.status = JsonResult<Employee>.Status.Error.ToString();
            }
            return feedbackResult;
        }

        #endregion

        #region Bundles Feedback

        /// <summary>
        /// Cancels tracking for bundles. Apart from the service method and log text, this matches
        /// the other two cancel actions, so a change to one usually needs copying to all three.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CancelTrackingForBundles", Tags = new[] { "Feedback Service" })]
        public JsonResult<Employee> CancelTrackingForBundles(int empId, int jobId)
        {
            var feedbackResult = new JsonResult<Employee>();
            Employee employee;
            try
            {
                var feedbackMobService = new FeedbackMobileService(AuthToken);
                employee = feedbackMobService.CancelTrackingForBundles(empId, jobId);

                feedbackResult.message = "";
                feedbackResult.data = employee;
                feedbackResult.status = JsonResult<Employee>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                feedbackResult.status = JsonResult<Employee>.Status.Fail.ToString();
                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Processed CancelTrackingForBundles() with errors (jobId:" + jobId + "):  " + ex.Message);

                feedbackResult.message = ex.Message;
                feedbackResult.data = null;
                feedbackResult.status = JsonResult<Employee>.Status.Error.ToString();
            }
            return feedbackResult;
        }

        #endregion
    }
}
