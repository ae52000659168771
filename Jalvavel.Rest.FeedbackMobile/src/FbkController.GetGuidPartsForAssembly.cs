/*
 * Exposes six HTTP endpoints that each forward one request to a FeedbackMobileService and wrap the
 * outcome in a JsonResult envelope. Every action follows the same path: create the envelope, build
 * a new service from the controller's AuthToken, make one service call, then fill status, message
 * and data. A SpFeedbackMobileBusinessException becomes a Fail status carrying the exception text,
 * with no logging. Any other exception is logged with the request ids and becomes an Error status.
 * In every case the client receives the envelope, not a thrown exception, so callers must inspect
 * status to tell outcomes apart.
 */
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : ApiController
    {
        /// <summary>
        /// API Method to get GuidParts for annotation page
        /// </summary>
        [SwaggerOperation("GetGuidPartsForAssembly", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<List<GuidPart>> GetGuidPartsForAssembly(int empId, int pcsId, int jobId)
        {
            // The envelope is created before the try so that the success path and both catch
            // blocks fill and return the same object. Status is sent as the enum member's name,
            // such as "Success" or "Fail", not as a number.
            JsonResult<List<GuidPart>> result = new JsonResult<List<GuidPart>>();
            try
            {
                // A fresh service is built for every request from the controller's AuthToken, so
                // service instances are never shared between calls.
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                var data = mobileService.GetGuidPartsForAssembly(pcsId, jobId);
                // On success the message is an empty string and data holds the service's list. The
                // message is non-empty only when a catch block copies an exception's text into it.
                result.message = "";
                result.status = JsonResult<List<GuidPart>>.Status.Success.ToString();
                result.data = data;
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                // A business exception is treated as an expected outcome. The client gets Fail
                // with the exception's message, data is cleared to null, and nothing is written to
                // the log.
                result.status = JsonResult<List<Workstation>>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // Any other exception is logged before the response is built. The empId value and
                // the exception message are joined with no separator, so the log reads like "PcsId
                // 12  empId 7Object reference…".
                Log.WriteLog(LogEventType.Error, "Error in FBK_GetGuidPartsForAssembly PcsId " + pcsId + "  empId " + empId + e.Message);
                result.status = JsonResult<List<Workstation>>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// API Method to get GuidParts for sub assembly dynamic inspection
        /// </summary>
        [SwaggerOperation("GetGuidPartsForSubAssembly", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<List<GuidPart>> GetGuidPartsForSubAssembly(int empId, int pcsId, int jobId)
        {
            // Uses the same envelope and error mapping as GetGuidPartsForAssembly. The only
            // difference is that it calls the service's sub-assembly query.
            JsonResult<List<GuidPart>> result = new JsonResult<List<GuidPart>>();
            try
            {
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                var data = mobileService.GetGuidPartsForSubAssembly(pcsId, jobId);
                result.message = "";
                result.status = JsonResult<List<GuidPart>>.Status.Success.ToString();
                result.data = data;
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<List<Workstation>>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // Unexpected errors are logged with pcsId and empId and reported as Error.
                // Business exceptions from the block above are reported as Fail and are not
                // logged.
                Log.WriteLog(LogEventType.Error, "Error in FBK_GetGuidPartsForAssembly PcsId " + pcsId + "  empId " + empId + e.Message);
                result.status = JsonResult<List<Workstation>>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// API Method to update the status of checked annotation against Guidpart
        /// </summary>
        [SwaggerOperation("SaveGuidsForChecking", Tags = new[] { "Feedback Service" })]
        [HttpPut]
        public JsonResult<string> SaveGuidsForChecking(int empId, int jobId, Part part)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                // The service returns nothing here. Success is therefore inferred only from the
                // call completing without an exception.
                mobileService.SaveGuidsForChecking(empId, jobId, part);
                result.message = "";
                result.status = JsonResult<string>.Status.Success.ToString();
                // On success data holds a fixed confirmation text, and on failure it is null.
                // Clients should branch on status, not on whether data is present.
                result.data = "Workstation GUID part debug data updated successfully";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // Only empId is included in the log text. The jobId and the Part payload do not
                // appear in the log.
                Log.WriteLog(LogEventType.Error, "Error in FBK_SaveGuidsForChecking EmpId " + empId + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// API Method to get offline data
        /// </summary>
        /// <returns>offlinedatas</returns>
        [SwaggerOperation("GetOfflineData", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<OfflineDatas> GetOfflineData(int empId, int cpyId, int wsId)
        {
            JsonResult<OfflineDatas> result = new JsonResult<OfflineDatas>();
            try
            {
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                // All three ids are passed to the service. The OfflineDatas object it returns is
                // placed in data unchanged.
                var data = mobileService.GetOfflineData(empId, cpyId, wsId);
                result.message = "";
                result.status = JsonResult<OfflineDatas>.Status.Success.ToString();
                result.data = data;
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<OfflineDatas>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // With cpyId 3, empId 7 and wsId 2, the log line reads "Error in GetOfflineData :
                // cpyId -3 - empId-7 - WsId-2" followed directly by the exception message.
                Log.WriteLog(LogEventType.Error, "Error in GetOfflineData : cpyId -" + cpyId + " - empId-" + empId + " - WsId-" + wsId + e.Message);
                result.status = JsonResult<OfflineDatas>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// API Method to save offline data
        /// </summary>
        [SwaggerOperation("SaveOfflineData", Tags = new[] { "Feedback Service" })]
        [HttpPut]
        public JsonResult<string> SaveOfflineData(int empId, OfflineDatas offlineDatas)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                // The offlineDatas request body and empId are handed straight to the service. The
                // controller itself does not inspect or validate the payload.
                mobileService.SaveOfflineData(empId, offlineDatas);
                result.message = "";
                result.status = JsonResult<string>.Status.Success.ToString();
                // This fixed confirmation text is the only data returned on success.
                result.data = "Offline data saved successfull";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "Error in FBK_SaveOfflineData EmpId " + empId + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// API Method to get workstations before and after start process
        /// </summary>
        [SwaggerOperation("WorkstationsNextProcess", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<List<WsNextPrev>> WorkstationsNextProcess(int empId, int cpyId, int pcsId)
        {
            JsonResult<List<WsNextPrev>> result = new JsonResult<List<WsNextPrev>>();
            try
            {
                FeedbackMobileService mobileService = new FeedbackMobileService(AuthToken);
                // The action is named WorkstationsNextProcess, but it calls the service method
                // GetWorkstationsNextProcess. The Swagger operation id follows the action name.
                var data = mobileService.GetWorkstationsNextProcess(empId, cpyId, pcsId);
                result.message = "";
                result.status = JsonResult<List<WsNextPrev>>.Status.Success.ToString();
                result.data = data;
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                // As in the other actions, a business exception returns Fail with its message and
                // null data, and is not logged.
                result.status = JsonResult<List<WsNextPrev>>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // The log line includes cpyId, empId and pcsId so that a failed lookup can be
                // traced back to its request.
                Log.WriteLog(LogEventType.Error, "Error in WorkstationsNextProcess : cpyId -" + cpyId + " - empId-" + empId + " - pcsId-" + pcsId + e.Message);
                result.status = JsonResult<List<WsNextPrev>>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            // The envelope is returned whether the call succeeded or failed, so every outcome
            // reaches the client as a normal response.
            return result;
        }
    }
}
