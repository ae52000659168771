using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;


namespace Jalvavel.Rest.FeedbackMobile
{
    /* API Methods */
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        #region GET METHODS

        /// <summary>
        /// Retrieve a list of programming requests of a workstation or a side bundle
        /// </summary>
        /// <param name="empId">Employee Id, the one who are operating</param>
        /// <param name="wsId">Workstation Id</param>
        /// <param name="bundleId">Side bundle Id</param>
        [HttpGet]
        [SwaggerOperation("ProcessingsForWorkstationAndBundle", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Bundle>> GetProcessingsForWorkstationAndBundle(int empId, int wsId, int bundleId)
        {
            // Every outcome is returned as a JsonResult with HTTP 200; callers read success or
            // failure from status, not from the HTTP code.
            var jsonResult = new JsonResult<List<Bundle>>();
            try
            {
                // The service is built per request with the caller's token, so no state carries
                // over between requests.
                FeedbackMobileService feedbackMobileService = new FeedbackMobileService(AuthToken);
                var processings = feedbackMobileService.GetProcessingsForWorkstationAndBundle(empId, wsId, bundleId);
                jsonResult.status = JsonResult<List<Bundle>>.Status.Success.ToString();
                jsonResult.message = "";
                jsonResult.data = processings;
            }
            catch (SpFeedbackMobileBusinessException fmbx)
            {
                // Business exceptions are expected rejections: they answer Fail with their own
                // message and are not logged.
                jsonResult.status = JsonResult<List<Bundle>>.Status.Fail.ToString();
                jsonResult.message = fmbx.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged, and only with the three ids; the
                // exception message goes back to the client but not into this log line.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetProcessingsForWorkstationAndBundle Error - [" + empId + "|" + wsId + "|" + bundleId);
                jsonResult.status = JsonResult<List<Bundle>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        #endregion GET METHODS

        #region Props 
        /// <summary>
        /// Reads the value FbkAuthorize stores under "AuthorisationToken" in the request properties; indexing throws
        /// if it was never set, so it relies on FbkAuthorize having run first.
        /// </summary>
        public string AuthToken
        {
            get
            {
                return Request.Properties["AuthorisationToken"].ToString();
            }
        }
        #endregion Props    
    }
}
