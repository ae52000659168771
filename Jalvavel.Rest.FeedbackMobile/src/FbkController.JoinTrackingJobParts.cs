/*
 * Exposes six HTTP GET actions that start or read tracking of parts, bars and bundles for one
 * employee and one job, each a thin wrapper over the FeedbackMobileService method of the same
 * name. Every action builds a fresh service from the request's AuthToken, calls it with empId and
 * jobId, and wraps the returned model in a JsonResult envelope holding data, message and status.
 * Business exceptions come back as status Fail with their message. Any other exception is logged
 * and comes back as status Error, so caught failures reach the client inside the envelope instead
 * of propagating. The actions write no controller field, so they share nothing but the token.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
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
    ///     Feedback Controller
    /// </summary>
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        // AuthToken: one copy, in FbkController.GetProcessingsForWorkstationAndBundle.cs (the token FbkAuthorize stores in the request properties).

        [HttpGet]
        [SwaggerOperation("JoinTrackingJobParts", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method is used to start part tracking for the job which is beginning to work.
        /// </summary>
        public JsonResult<Parts> JoinTrackingJobParts(int empId, int jobId)
        {
            // The envelope is created before the try so that each catch can fill it and a single
            // return at the end serves every outcome.
            JsonResult<Parts> jsonresult = new JsonResult<Parts>();
            try
            {
                // A new service instance is built per call and bound to the caller's token; an
                // exception thrown while constructing it is handled by the same catch blocks as
                // the service call.
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // Whatever the service returns, including null, is passed through unchecked as
                // data with status Success.
                Parts parts = fbkService.JoinTrackingJobParts(empId, jobId);
                jsonresult.data = parts;
                // Success carries an empty message, so clients must tell outcomes apart by status
                // rather than by message.
                jsonresult.message = "";
                // The status is the enum member's name as text, for example Status.Success becomes
                // "Success", so renaming a member changes what clients receive.
                jsonresult.status = JsonResult<Parts>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // This catch must stay before catch (Exception), because C# rejects a catch clause
                // that follows one for a base type. Business rejections are expected outcomes and
                // are reported as Fail without logging.
                jsonresult.status = JsonResult<Parts>.Status.Fail.ToString();
                jsonresult.data = null;
                // The exception's message is sent to the client as it is.
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // Only unexpected exceptions are logged; the entry is built from a translated
                // fragment, empId, a second fragment, jobId and the exception message, in that
                // order.
                Log.WriteLog(LogEventType.Error, Translate.Text301 + empId + Translate.Text145 + jobId + e.Message, "", "");
                // Error is kept distinct from Fail so that a client can tell an unexpected fault
                // from a business rejection.
                jsonresult.status = JsonResult<Parts>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            return jsonresult;
        }

        /// <summary>
        /// Same envelope and error handling as JoinTrackingJobParts; only the service method called
        /// and the log fragments differ.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetTrackingJobParts", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method gets the job by empId and jobId and returns the Parts model
        /// </summary>        
        public JsonResult<Parts> GetTrackingJobParts(int empId, int jobId)
        {
            JsonResult<Parts> jsonresult = new JsonResult<Parts>();
            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // The Parts model is read for the same empId and jobId pair that the Join action
                // takes.
                Parts parts = fbkService.GetTrackingJobParts(empId, jobId);
                jsonresult.data = parts;
                jsonresult.message = "";
                jsonresult.status = JsonResult<Parts>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                jsonresult.status = JsonResult<Parts>.Status.Fail.ToString();
                jsonresult.data = null;
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // Logged with the same layout as the Join action, using its own pair of translated
                // fragments.
                Log.WriteLog(LogEventType.Error, Translate.Text302 + empId + Translate.Text122 + jobId + e.Message, "", "");
                jsonresult.status = JsonResult<Parts>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            return jsonresult;
        }

        /// <summary>
        /// Bars counterpart of JoinTrackingJobParts. It is registered under its own operation id
        /// "JoinTrackingJobBars", so the generated Swagger document
        /// holds one operation per id.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("JoinTrackingJobBars", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method is used to start bar tracking for the job which is beginning to work.
        /// </summary>
        public JsonResult<Bars> JoinTrackingJobBars(int empId, int jobId)
        {
            JsonResult<Bars> jsonresult = new JsonResult<Bars>();
            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // The Bars model from the service is returned unchanged. The six actions repeat
                // this code rather than sharing a helper, so a change to the envelope or the error
                // handling must be copied into each of them.
                Bars bars = fbkService.JoinTrackingJobBars(empId, jobId);
                jsonresult.data = bars;
                jsonresult.message = "";
                jsonresult.status = JsonResult<Bars>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                jsonresult.status = JsonResult<Bars>.Status.Fail.ToString();
                jsonresult.data = null;
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // A failure here is logged and returned as Error exactly as for parts.
                Log.WriteLog(LogEventType.Error, Translate.Text308 + empId + Translate.Text287 + jobId + e.Message, "", "");
                jsonresult.status = JsonResult<Bars>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            return jsonresult;
        }

        /// <summary>
        /// Reads bar tracking with the same envelope and the same Fail and Error branches as
        /// GetTrackingJobParts.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetTrackingJobBars", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method gets the job by empId and jobId and returns the Bars model
        /// </summary>        
        public JsonResult<Bars> GetTrackingJobBars(int empId, int jobId)
        {
            JsonResult<Bars> jsonresult = new JsonResult<Bars>();
            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // A null result from the service still reports Success.
                Bars bars = fbkService.GetTrackingJobBars(empId, jobId);
                jsonresult.data = bars;
                jsonresult.message = "";
                jsonresult.status = JsonResult<Bars>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                jsonresult.status = JsonResult<Bars>.Status.Fail.ToString();
                jsonresult.data = null;
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // Unexpected errors are logged with this action's own pair of fragments before the
                // envelope is marked Error.
                Log.WriteLog(LogEventType.Error, Translate.Text309 + empId + Translate.Text271 + jobId + e.Message, "", "");
                jsonresult.status = JsonResult<Bars>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            return jsonresult;
        }

        /// <summary>
        /// Bundle counterpart of JoinTrackingJobParts, with the same flow from token to service
        /// call to envelope.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("JoinTrackingJobBundles", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method is used to start Bundle tracking for the job which is beginning to work.
        /// </summary>
        public JsonResult<Bundles> JoinTrackingJobBundles(int empId, int jobId)
        {
            JsonResult<Bundles> jsonresult = new JsonResult<Bundles>();
            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // The Bundles model is placed into the envelope as data without inspection.
                Bundles bundles = fbkService.JoinTrackingJobBundles(empId, jobId);
                jsonresult.data = bundles;
                jsonresult.message = "";
                jsonresult.status = JsonResult<Bundles>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                jsonresult.status = JsonResult<Bundles>.Status.Fail.ToString();
                jsonresult.data = null;
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // The log entry follows the same fragment, empId, fragment, jobId, message layout
                // as the other actions.
                Log.WriteLog(LogEventType.Error, Translate.Text313 + empId + Translate.Text270 + jobId + e.Message, "", "");
                jsonresult.status = JsonResult<Bundles>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            return jsonresult;
        }

        /// <summary>
        /// Reads bundle tracking. A business exception gives Fail, and anything else is logged and
        /// gives Error.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetTrackingJobBundles", Tags = new[] { "Feedback Service" })]
        /// <summary>
        /// This method gets the job by empId and jobId and returns the Bundles model
        /// </summary>        
        public JsonResult<Bundles> GetTrackingJobBundles(int empId, int jobId)
        {
            JsonResult<Bundles> jsonresult = new JsonResult<Bundles>();
            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(AuthToken);
                // The service call is the only step that differs from GetTrackingJobBars.
                Bundles bundles = fbkService.GetTrackingJobBundles(empId, jobId);
                jsonresult.data = bundles;
                jsonresult.message = "";
                jsonresult.status = JsonResult<Bundles>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                jsonresult.status = JsonResult<Bundles>.Status.Fail.ToString();
                jsonresult.data = null;
                jsonresult.message = ex.Message;
            }
            catch (Exception e)
            {
                // Logged only on the general path, never for business exceptions.
                Log.WriteLog(LogEventType.Error, Translate.Text312 + empId + Translate.Text310 + jobId + e.Message, "", "");
                jsonresult.status = JsonResult<Bundles>.Status.Error.ToString();
                jsonresult.data = null;
                jsonresult.message = e.Message;
            }
            // Every caught outcome ends here, with data set only on Success and null on both
            // failure paths.
            return jsonresult;
        }

    }
}
