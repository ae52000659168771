/*
 * Six HTTP GET endpoints on a Web API controller look up workstations, parts and bars for an
 * employee, and each wraps its result in a JsonResult envelope. Each action creates a new
 * FeedbackMobileService with the controller's AuthToken and passes its parameters to the service
 * method of the same name unchanged. The outcome then maps to one of three statuses: Success
 * carries the service data and an empty message, Fail carries the message of a
 * SpFeedbackMobileBusinessException, and Error carries the message of any other exception after an
 * error log entry is written. The actions share no state, so they can be called in any order.
 */
using ValvoNia.Base;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Processes.Api.Model;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : ApiController
    {

        #region Workstation

        /// <summary>
        /// Returns the workstations for an employee and a bundle. Web API binds the two int
        /// parameters from the query string because they are simple types.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "WorkstationForBundle")]
        public JsonResult<List<Workstation>> GetWorkstationForBundle(int empId, int bundleId)
        {
            // The envelope is created before the try block so that every catch branch can fill the
            // same object and the single return at the end can hand it back.
            var json = new JsonResult<List<Workstation>>();
            try
            {
                // A new service is built on every request from the current AuthToken, so nothing
                // carries over between calls.
                var fS = new FeedbackMobileService(AuthToken);
                var workstations = fS.GetWorkstationForBundle(empId, bundleId);
                // The status is sent as the enum member's name, for example "Success", and not as
                // its numeric value.
                json.status = JsonResult<List<Workstation>>.Status.Success.ToString();
                json.data = workstations;
                // The message is set to an empty string rather than left null, so clients get a
                // message field on success too.
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                // Business exceptions count as expected failures. They become Fail, their message
                // goes to the client unchanged, and nothing is logged. This catch must stay above
                // catch (Exception), because C# rejects a specific catch placed after a general
                // one.
                json.status = JsonResult<List<Workstation>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                // The log text holds the method name and each argument on its own line. For
                // example, empId 7 and bundleId 3 produce the lines "EmployeeID: 7" and "bundleId:
                // 3".
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetWorkstationForBundle\nEmployeeID: " + empId + "\nbundleId: " + bundleId);
                // Error, unlike Fail, marks an unexpected exception. Clients can use the status
                // string to tell the two apart, since both set data to null.
                json.status = JsonResult<List<Workstation>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            return json;
        }
        #endregion

        #region Processings For Workstation & Part

        /// <summary>
        /// Returns the parts for an employee, a workstation and a pceId, with the same status
        /// mapping as the other actions.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "ProcessingsForWorkstationAndPart")]
        public JsonResult<List<Part>> GetProcessingsForWorkstationAndPart(int empId, int wsId, int pceId)
        {
            var json = new JsonResult<List<Part>>();
            try
            {
                var fS = new FeedbackMobileService(AuthToken);
                var parts = fS.GetProcessingsForWorkstationAndPart(empId, wsId, pceId);
                json.status = JsonResult<List<Part>>.Status.Success.ToString();
                json.data = parts;
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                json.status = JsonResult<List<Part>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                // Each argument is logged on its own line after the method name, so the failing
                // request can be matched in the log.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetProcessingsForWorkstationAndPart\nEmployeeID: " + empId + "\nwsId: " + wsId + "\npceId: " + pceId);
                json.status = JsonResult<List<Part>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            return json;
        }
        #endregion

        #region Processings For Workstation & Part DwgId + AssId

        /// <summary>
        /// A variant of the part lookup that identifies the part by dwgId and assId instead of
        /// pceId. All four ids are forwarded as given.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "GetProcessingsForWorkstationByDwgIdAndAssId")]
        public JsonResult<List<Part>> GetProcessingsForWorkstationByDwgIdAndAssId(int empId, int wsId, int dwgId, int assId)
        {
            var json = new JsonResult<List<Part>>();
            try
            {
                var fS = new FeedbackMobileService(AuthToken);
                var parts = fS.GetProcessingsForWorkstationByDwgIdAndAssId(empId, wsId, dwgId, assId);
                json.status = JsonResult<List<Part>>.Status.Success.ToString();
                json.data = parts;
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                json.status = JsonResult<List<Part>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetProcessingsForWorkstationByDwgIdAndAssId\nEmployeeID: " + empId + "\nwsId: " + wsId + "\ndwgId: " + dwgId + "\nassId: " + assId);
                json.status = JsonResult<List<Part>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            return json;
        }
        #endregion

        #region Processings For Workstation & WinMaschinePart

        /// <summary>
        /// This action takes the two names as strings and passes them to the service with no
        /// trimming or null check.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "WinProcessingsForWorkstationAndPart")]

        public JsonResult<List<Part>> GetWinProcessingsForWorkstationAndPart(int employeeId, int workstationId, string comName, string partName)
        {
            var json = new JsonResult<List<Part>>();
            try
            {
                var fS = new FeedbackMobileService(AuthToken);
                // Any validation of comName and partName has to happen in the service, because
                // this action does none.
                var parts = fS.GetWinProcessingsForWorkstationAndPart(employeeId, workstationId, comName, partName);
                json.status = JsonResult<List<Part>>.Status.Success.ToString();
                json.data = parts;
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                json.status = JsonResult<List<Part>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetWinProcessingsForWorkstationAndPart\nEmployeeID: " + employeeId + "\nworkstationId: " + workstationId + "\ncomId: " + comName);
                json.status = JsonResult<List<Part>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            return json;
        }
        #endregion

        #region Processings For Workstation & Bar

        /// <summary>
        /// Returns Bar entries for an employee, a workstation and a barId. The local variable is
        /// named parts, but it holds the list of bars.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "ProcessingsForWorkstationAndBar")]
        public JsonResult<List<Bar>> GetProcessingsForWorkstationAndBar(int empId, int wsId, int barId)
        {
            var json = new JsonResult<List<Bar>>();
            try
            {
                var fS = new FeedbackMobileService(AuthToken);
                // The result goes straight into data, so an empty list from the service is
                // returned as Success with an empty list.
                var parts = fS.GetProcessingsForWorkstationAndBar(empId, wsId, barId);
                json.status = JsonResult<List<Bar>>.Status.Success.ToString();
                json.data = parts;
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                json.status = JsonResult<List<Bar>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetProcessingsForWorkstationAndBar\nEmployeeID: " + empId + "\nwsId: " + wsId + "\n"  + "\nbarId:" + barId);
                json.status = JsonResult<List<Bar>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            return json;
        }
        #endregion

        #region Processings For Workstation & WinMaschineBar

        /// <summary>
        /// Bar lookup that takes nesBond and barIDT and forwards them to the service unchanged.
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Tags = new[] { "Feedback Service" }, OperationId = "WinProcessingsForWorkstationAndBar")]
        public JsonResult<List<Bar>> GetWinProcessingsForWorkstationAndBar(int employeeId, int workstationId, int nesBond, int barIDT)
        {
            var json = new JsonResult<List<Bar>>();
            try
            {
                var fS = new FeedbackMobileService(AuthToken);
                var parts = fS.GetWinProcessingsForWorkstationAndBar(employeeId, workstationId, nesBond, barIDT);
                json.status = JsonResult<List<Bar>>.Status.Success.ToString();
                json.data = parts;
                json.message = "";
            }
            catch (Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException ex)
            {
                json.status = JsonResult<List<Bar>>.Status.Fail.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            catch (Exception ex)
            {
                // Unlike the other actions, this one calls WriteLog with a second, empty string
                // argument after the message text.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Methode: GetWinProcessingsForWorkstationAndBar\nEmployeeID: " + employeeId + "\nworkstationId: " + workstationId + "\n" + "\nnesBond" + nesBond + "\nbarIDT" + barIDT, "");
                json.status = JsonResult<List<Bar>>.Status.Error.ToString();
                json.message = ex.Message;
                json.data = null;
            }
            // The envelope is returned on every path, so the outcome reaches the client through
            // status, message and data.
            return json;
        }
        #endregion
    }
}
