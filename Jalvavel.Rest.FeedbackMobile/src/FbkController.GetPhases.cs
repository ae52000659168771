/*
 * Serves HTTP GET lookups for phases, jobs, storages and locations and HTTP PUT calls that start
 * tracking for parts and bars, each one passing its ids to the matching FeedbackMobileService
 * method and wrapping the result in a JsonResult envelope. Every action has the same shape: create
 * an empty response, build a service from AuthToken, call it, then fill data, message and status.
 * A SpFeedbackMobileBusinessException becomes a Fail status carrying the exception message for
 * display, while any other exception is first written to the log with the request's ids and then
 * returned as an Error status. No state is kept between calls; a fresh service is created per
 * request.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Resources;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
{
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        // AuthToken: one copy, in FbkController.GetProcessingsForWorkstationAndBundle.cs (the token FbkAuthorize stores in the request properties).
        [SwaggerOperation("GetPhases", Tags = new[] { "Operation" })]
        [HttpGet]
        public JsonResult<List<Phase>> GetPhases(int empId, int comId, int jobId)
        {
            // The response is created before the try so that the success path and both catch
            // blocks fill the same object, which the single return at the end sends back.
            JsonResult<List<Phase>> response = new JsonResult<List<Phase>>();
            try
            {
                // The service is built per request from the token that authorization stored for
                // this call, so the lookup runs on behalf of the authenticated caller.
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Phases are looked up by company id and job id only.
                var data = service.GetPhases(comId,jobId);
                response.data = data;
                response.message = "";
                // Status is an enum, and ToString yields its member name, so the client receives
                // the text "Success" rather than a number.
                response.status = JsonResult<List<Project>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // DISPLAY MESSAGE
                response.status = JsonResult<List<Phase>>.Status.Fail.ToString();
                // A business exception is treated as an expected failure: its message is returned
                // as text the mobile client can display, and nothing is logged.
                response.message = fe.Message;
                // Data is set to null explicitly so that a Fail response never carries a list,
                // whatever the service returned before throwing.
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, string.Format(R.ERROR_FBK_PROJECTS,comId,jobId) + e.Message);
                // The log entry above records the company and job ids together with the exception
                // message, while the client only gets the bare message and an Error status.
                response.data = null;
                response.message = e.Message;
                response.status = JsonResult<List<Phase>>.Status.Error.ToString();
            }
            // Every path reaches this return, so failures reach the client as a status string
            // inside the envelope rather than as an unhandled exception.
            return response;
        }
        /// <summary>
        /// Lists the jobs for a company and a phase id, with the same envelope and the same split
        /// between Fail and Error as GetPhases.
        /// </summary>
        [SwaggerOperation("GetJobs", Tags = new[] { "Operation" })]
        [HttpGet]
        public JsonResult<List<Job>> GetJobs(int empId, int comId , int fasId)
        {
            JsonResult<List<Job>> response = new JsonResult<List<Job>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The phase id fasId is passed as the second argument, after the company id.
                var data = service.GetJobs(comId, fasId);
                response.data = data;
                response.message = "";
                response.status = JsonResult<List<Project>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // DISPLAY MESSAGE
                response.status = JsonResult<List<Job>>.Status.Fail.ToString();
                response.message = fe.Message;
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, string.Format(R.ERROR_FBK_PROJECTS,comId,fasId) + e.Message);
                response.data = null;
                response.message = e.Message;
                response.status = JsonResult<List<Job>>.Status.Error.ToString();
            }
            return response;
        }
        /// <summary>
        /// <para>Get storages.</para>
        /// </summary>
        [SwaggerOperation("GetStorages", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<List<Storage>> GetStorages(int empId , int cpyId)
        {
            JsonResult<List<Storage>> response = new JsonResult<List<Storage>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Storages are looked up by company id alone, so this list does not depend on any
                // other lookup.
                var data = service.GetStorages(cpyId);
                response.data = data;
                response.message = "";
                response.status = JsonResult<List<Storage>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // DISPLAY MESSAGE
                response.status = JsonResult<List<Phase>>.Status.Fail.ToString();
                response.message = fe.Message;
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, string.Format(R.ERROR_FBK_STORAGES, cpyId) + e.Message);
                // For an unexpected error the log line above carries only the company id, and the
                // client gets null data with the exception text.
                response.data = null;
                response.message = e.Message;
                response.status = JsonResult<List<Storage>>.Status.Error.ToString();
            }
            return response;
        }
        [SwaggerOperation("GetLocations", Tags = new[] { "Feedback Service" })]
        [HttpGet]
        public JsonResult<List<Location>> GetLocations(int empId, int cpyId,int strId)
        {
            JsonResult<List<Location>> response = new JsonResult<List<Location>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Locations are requested for a company and a storage id, in that order.
                var data = service.GetLocations(cpyId, strId);
                response.data = data;
                response.message = "";
                response.status = JsonResult<List<Location>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // A business failure returns Fail with the exception message, the same as the
                // other lookups.
                response.status = JsonResult<List<Phase>>.Status.Fail.ToString();
                response.message = fe.Message;
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, string.Format(R.ERROR_FBK_LOCATIONS,strId) + e.Message);
                response.data = null;
                response.message = e.Message;
                response.status = JsonResult<List<Location>>.Status.Error.ToString();
            }
            return response;
        }
        /// <summary>
        /// <para>Start tracking for  feedback parts.</para>
        /// </summary>
        [SwaggerOperation("StartTrackingForParts", Tags = new[] { "Feedback Service" })]
        [HttpPut]
        public JsonResult<Model.Feedback.Parts> StartTrackingForParts(int empId, int cpyId, int wsId, Model.Feedback.Parts parts , bool create)
        {
            JsonResult<Model.Feedback.Parts> response = new JsonResult<Model.Feedback.Parts>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Unlike the lookups, this call also passes the employee id, the workstation id,
                // the parts sent in the request and the create flag to the service, and the parts
                // object the service returns becomes the response data.
                var data = service.StartTrackingForParts(empId, cpyId, wsId, parts, create);
                response.data = data;
                response.message = "";
                response.status = JsonResult<Model.Feedback.Parts>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // DISPLAY MESSAGE
                response.status = JsonResult<Model.Feedback.Parts>.Status.Fail.ToString();
                response.message = fe.Message;
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, R.ERROR_FBK_PARTS_PARAMETERS + empId.ToString() + S.ERROR_COMPANY + cpyId.ToString() + R.ERROR_WORKSTATION + wsId.ToString() + R.Separator + e.Message);
                // The log line above joins the employee, company and workstation ids with the
                // exception message, so a failed tracking start can be traced to its caller and
                // workstation.
                response.message = e.Message;
                response.status = JsonResult<Model.Feedback.Parts>.Status.Error.ToString();
                response.data = null;                
            }
            return response;
        }
        /// <summary>
        /// <para>Start tracking for  feedback bars.</para>
        /// </summary>
        [SwaggerOperation("StartTrackingForBars", Tags = new[] { "Feedback Service" })]
        [HttpPut]
        public JsonResult<Model.Feedback.Bars> StartTrackingForBars(int empId, int cpyId, int wsId, Model.Feedback.Bars bars, bool create)
        {
            JsonResult<Model.Feedback.Bars> response = new JsonResult<Model.Feedback.Bars>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // This mirrors StartTrackingForParts for bars: the bars from the request and the
                // create flag go to the service, and its returned bars become the response data.
                var data = service.StartTrackingForBars(empId, cpyId, wsId, bars,create);
                response.data = data;
                response.message = "";
                response.status = JsonResult<Model.Feedback.Bars>.Status.Success.ToString(); ;
            }
            catch (SpFeedbackMobileBusinessException fe)
            {
                // DISPLAY MESSAGE
                response.status = JsonResult<Model.Feedback.Bars>.Status.Fail.ToString();
                response.message = fe.Message;
                response.data = null;
            }
            catch (Exception e)
            {
                // LOG WRITTER
                Log.WriteLog(LogEventType.Error, R.ERROR_FBK_BARS_PARAMETERS + empId.ToString() + S.ERROR_COMPANY + cpyId.ToString() + R.ERROR_WORKSTATION + wsId.ToString() + e.Message);
                // The logged text above is built the same way as for parts, from the employee,
                // company and workstation ids followed by the exception message, and the client
                // again receives only the message and an Error status.
                response.message = e.Message;
                response.status = JsonResult<Model.Feedback.Bars>.Status.Error.ToString();
                response.data = null;
            }
            return response;
        }
    }
}
