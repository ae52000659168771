/*
 * Exposes six HTTP GET actions that look up workstations, or in one case bars, for a mobile
 * feedback client from an employee id plus a drawing, part, bar or nesting key. Every action
 * follows one pattern: build a FeedbackMobileService from the controller's AuthToken, pass the
 * arguments unchanged to the service method of the same name, and wrap the outcome in a JsonResult
 * envelope. The envelope's status marks one of three outcomes. Success puts the service result in
 * data, Fail covers SpFeedbackMobileBusinessException, and Error covers any other exception, which
 * is also logged. No state is shared between calls, because each request builds its own service.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Gets workstation list by employee Id, dwg Id and ass Id.
        /// </summary>
        /// <param name="empId">Id of employee</param>        
        /// <param name="dwgId">Id of dwg</param> 
        /// <param name="assId">Id of ass</param>  
        /// <returns>List of workstations</returns>
        [HttpGet]
        [SwaggerOperation("GetWorkstationForDwgIdAssId", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWorkstationForDwgIdAssId(int empId, int dwgId, int assId)
        {

            // The envelope is created before the try, so every path returns a filled object rather
            // than letting an exception reach Web API, including a failure while the service is
            // built.
            JsonResult<List<Workstation>> objRes = new JsonResult<List<Workstation>>();
            try
            {
                // A new service is built for each request and bound to the caller's AuthToken.
                // Because this happens inside the try, an exception raised here is reported
                // through the same Fail or Error envelope as one raised by the lookup.
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                var result = fFeedbackService.GetWorkstationForDwgIdAssId(empId, dwgId, assId);
                // Status is stored as text, so clients compare it against the string form of the
                // Success, Fail and Error members rather than against a number.
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Success.ToString();
                // The service result is passed through as it is, so an empty list still reports
                // Success; only an exception changes the status.
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // A business exception is treated as an expected refusal: its message goes to the
                // client and nothing is logged. This handler must stay above the general one,
                // since C# rejects a catch for a derived type placed after catch (Exception).
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // Only the action name and its three ids are written, for example
                // "GetWorkstationForDwgIdAssId empId: 5 dwgId: 12 assId: 3". The exception text
                // reaches the client through message instead.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWorkstationForDwgIdAssId empId: " + empId.ToString() + " dwgId: " + dwgId.ToString() + " assId: " + assId.ToString());
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Error.ToString();
                objRes.message = ex.Message;
                // data is set to null on both failure paths, so a client that finds a non-null
                // list can rely on a Success status.
                objRes.data = null;
            }
            // An envelope is returned on every path. Failure therefore shows in status and not in
            // the HTTP response, so callers must check status.
            return objRes;
        }


        /// <summary>
        /// Gets workstation list by employee Id, company, partName.
        /// </summary>
        /// <param name="employeeId">Id of employee</param>        
        /// <param name="comName">name of company</param> 
        /// <param name="partName">part name</param>  
        /// <returns>List of workstations</returns>
        [HttpGet]
        [SwaggerOperation("WinWorkstationForPart", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWinWorkstationForPart(int employeeId, string comName, string partName)
        {
            // This action uses the same envelope pattern, but its keys are two strings, which it
            // passes on without checking for null or empty.
            JsonResult<List<Workstation>> objRes = new JsonResult<List<Workstation>>();
            try
            {
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                var result = fFeedbackService.GetWinWorkstationForPart(employeeId, comName, partName);
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Success.ToString();
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // String concatenation treats a null comName or partName as empty. With comName
                // null and partName "A1", the entry ends "comName:  partName: A1", and building
                // the message does not itself throw.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWinWorkstationForPart employeeId: " + employeeId.ToString() + " comName: " + comName + " partName: " + partName);
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Error.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            return objRes;
        }

        /// <summary>
        /// Gets workstation list by employee Id, bar Id.
        /// </summary>
        /// <param name="empId">Id of employee</param>        
        /// <param name="barId">Id of bar</param>  
        /// <returns>List of workstations</returns>
        [HttpGet]
        [SwaggerOperation("WorkstationForBar", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWorkstationForBar(int empId, int barId)
        {
            // Only the employee and bar ids are taken here; no nesting key is involved, unlike in
            // GetWinWorkstationForBar.
            JsonResult<List<Workstation>> objRes = new JsonResult<List<Workstation>>();
            try
            {
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                var result = fFeedbackService.GetWorkstationForBar(empId, barId);
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Success.ToString();
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // As in the other actions, a business failure only sets Fail and the exception's
                // message, and leaves the log untouched.
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // Both ids are logged, so the failing request can be matched to its arguments from
                // the log line alone.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWorkstationForBar empId: " + empId.ToString() + " barId: " + barId.ToString());
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Error.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            return objRes;
        }

        /// <summary>
        /// Gets workstation list by employee Id, nesting Id, bar Id.
        /// </summary>
        /// <param name="employeeId">Id of employee</param>        
        /// <param name="nesBond">Id of nesBond</param>        
        /// <param name="barIDT">Id of barIDT</param>  
        /// <returns>List of workstations</returns>
        [HttpGet]
        [SwaggerOperation("WinWorkstationForBar", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWinWorkstationForBar(int employeeId, int nesBond, int barIDT)
        {
            // This is the three-key lookup: the nesting key and the bar key are passed together
            // with the employee id.
            JsonResult<List<Workstation>> objRes = new JsonResult<List<Workstation>>();
            try
            {
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                var result = fFeedbackService.GetWinWorkstationForBar(employeeId, nesBond, barIDT);
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Success.ToString();
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // For employeeId 7, nesBond 40 and barIDT 2, the log line reads
                // "GetWinWorkstationForBar employeeId: 7 nesBond: 40 barIDT: 2".
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWinWorkstationForBar employeeId: " + employeeId.ToString() + " nesBond: " + nesBond.ToString() + " barIDT: " + barIDT.ToString());
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Error.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            return objRes;
        }

        /// <summary>
        /// Gets workstation list by employee Id, nesting Id.
        /// </summary>
        /// <param name="employeeId">Id of employee</param>        
        /// <param name="nesBond">Id of nesBond</param>      
        /// <returns>List of workstations</returns>
        [HttpGet]
        [SwaggerOperation("WinWorkstationForNesting", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWinWorkstationForNesting(int employeeId, int nesBond)
        {
            // The lookup is keyed by the nesting key alone, with no bar key, and otherwise behaves
            // like the bar variants above.
            JsonResult<List<Workstation>> objRes = new JsonResult<List<Workstation>>();
            try
            {
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                var result = fFeedbackService.GetWinWorkstationForNesting(employeeId, nesBond);
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Success.ToString();
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // The log entry lists only the two arguments, which matches the two keys this
                // action takes.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWinWorkstationForNesting employeeId: " + employeeId.ToString() + " nesBond: " + nesBond.ToString());
                objRes.status = JsonResult<List<Processes.Api.Model.Workstation>>.Status.Error.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            return objRes;
        }

        /// <summary>
        /// Gets processing list by employee Id, workstation Id, nesting Id.
        /// </summary>
        /// <param name="employeeId">Id of employee</param>        
        /// <param name="workstationId">Id of workstation</param>        
        /// <param name="nesBond">Id of nesBond</param>        
        /// <returns>List of bars</returns>
        [HttpGet]
        [SwaggerOperation("WinProcessingsForWorkstationAndNesting", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Bar>> GetWinProcessingsForWorkstationAndNesting(int employeeId, int workstationId, int nesBond)
        {
            // This action differs from the rest only in its element type. The envelope carries a
            // list of Bar, and every status line below uses JsonResult<List<Bar>> to match it.
            JsonResult<List<Bar>> objRes = new JsonResult<List<Bar>>();
            try
            {
                FeedbackMobileService fFeedbackService = new FeedbackMobileService(AuthToken);
                // The workstation id and the nesting key both go to the service, which decides how
                // they narrow the list of bars.
                var result = fFeedbackService.GetWinProcessingsForWorkstationAndNesting(employeeId, workstationId, nesBond);
                objRes.status = JsonResult<List<Bar>>.Status.Success.ToString();
                objRes.data = result;
                objRes.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                objRes.status = JsonResult<List<Bar>>.Status.Fail.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            catch (Exception ex)
            {
                // The workstation id is logged along with the other keys, because it is the one
                // argument unique to this action.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetWinProcessingsForWorkstationAndNesting employeeId: " + employeeId.ToString() + " workstationId: " + workstationId.ToString() + " nesBond: " + nesBond.ToString());
                objRes.status = JsonResult<List<Bar>>.Status.Error.ToString();
                objRes.message = ex.Message;
                objRes.data = null;
            }
            // As with the workstation actions, a null data field means Fail or Error, and an empty
            // list means Success with no matching bars.
            return objRes;
        }
    }
}
