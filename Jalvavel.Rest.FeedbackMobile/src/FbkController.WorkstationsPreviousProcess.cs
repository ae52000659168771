/*
 * Exposes feedback-mobile HTTP endpoints that each build a fresh FeedbackMobileService from the
 * controller's AuthToken, pass the request parameters to one service method, and wrap the outcome
 * in a JsonResult envelope. Every action follows the same three-way pattern. On success the
 * service result goes into data with a Success status and an empty message. A
 * SpFeedbackMobileBusinessException becomes a Fail status carrying its message, and any other
 * exception is logged and becomes an Error status. No state is shared between calls, so the
 * actions can be called in any order.
 */
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
    {
        public partial class FbkController : ApiController
        {
            #region Base

            /// <summary>
            /// Get the workstations from the previous process.
            /// </summary>
            /// <param name="empId">EmpId</param>
            /// <param name="cpyId">CpyId</param>
            /// <param name="pcsId">PcsId</param>
            /// <returns>WS from Previous process</returns>
            [HttpGet]
            [SwaggerOperation("WorkstationsPreviousProcess", Tags = new[] { "Feedback Service" })]
            public JsonResult<List<WsNextPrev>> WorkstationsPreviousProcess(int empId, int cpyId, int pcsId)
            {
                // The envelope is created before the try so that every branch, including both
                // catch blocks, fills and returns the same object instead of letting an exception
                // escape to the Web API pipeline.
                JsonResult<List<WsNextPrev>> jsonResult = new JsonResult<List<WsNextPrev>>();

                try
                {
                    // A new service is built per request from the controller's AuthToken, so the
                    // caller's token goes with each service call and nothing is kept across
                    // requests.
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    // empId, cpyId and pcsId are passed through unchanged with no validation here;
                    // any range checks sit in the service, which signals rule violations through
                    // the business exception caught below.
                    List<WsNextPrev> ws = feedbackSevice.GetWorkstationsPreviousProcess(empId, cpyId, pcsId);

                    jsonResult.data = ws;
                    // Status is stored as the enum member's name, so clients receive the text
                    // "Success", "Fail" or "Error" rather than a number.
                    jsonResult.status = JsonResult<List<WsNextPrev>>.Status.Success.ToString();
                    jsonResult.message = "";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    // Business-rule failures are expected outcomes: data is cleared, the status is
                    // Fail, and the exception message goes to the client without logging. This
                    // catch must stay above the general Exception catch, since C# rejects a catch
                    // clause that an earlier, broader clause already covers.
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<List<WsNextPrev>>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    // Only unexpected exceptions are logged, with the three request parameters and
                    // the exception message joined into one line, before the client receives an
                    // Error status with the same message.
                    Log.WriteLog(LogEventType.Error, "Controller - WorkstationsPreviousProcess error, for parameters (cpyId: " + cpyId.ToString() + ", empId: " + empId.ToString() + ", pcsId: " + pcsId.ToString() + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<List<WsNextPrev>>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }

                // Returned in all three outcomes; callers tell them apart by status, with data
                // null whenever status is not Success.
                return jsonResult;
            }

            #endregion Base

            #region Operation

            /// <summary>
            /// Get all operation types
            /// </summary>
            /// <param name="empId">Emp id</param>
            /// <returns>Operation types</returns>
            [HttpGet]
            [SwaggerOperation("AllOperationsType", Tags = new[] { "Operation" })]
            public JsonResult<List<OperationType>> GetAllOperationTypes(int empId)
            {
                // Same envelope pattern as above, keyed only by employee; the result list is
                // whatever the service returns for empId.
                JsonResult<List<OperationType>> jsonResult = new JsonResult<List<OperationType>>();

                try
                {
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    List<OperationType> allTypes = feedbackSevice.GetAllOperationTypes(empId);

                    // The service's list is returned as it is, so an empty list still yields
                    // Success with empty data, which differs from the null data of the failure
                    // branches.
                    jsonResult.data = allTypes;
                    jsonResult.status = JsonResult<OperationType>.Status.Success.ToString();
                    jsonResult.message = "";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<OperationType>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    // The log entry for this action records only the exception message, not empId.
                    Log.WriteLog(LogEventType.Error, "Controller - GetAllOperationTypes error, message error: " + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<OperationType>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }

                return jsonResult;
            }

            /// <summary>
            /// Get Daily Operation Details for Today
            /// </summary>
            /// <param name="empId">Employee ID</param>
            /// <param name="wsId">In case we sent -1, the Get is for all employees... in case is positive number then is for the specific WS.</param>
            /// <returns>Operations</returns>
            [HttpGet]
            [SwaggerOperation("GetTodayOperationDetails", Tags = new[] { "Operation" })]
            public JsonResult<List<Jalvavel.Processes.Api.Model.Operation>> GetTodayOperationDetails(int empId, int wsId = -1)
            {
                // When the query string omits wsId, Web API binds the default of -1, which the
                // service receives as the all-workstations case described in the summary.
                JsonResult<List<Jalvavel.Processes.Api.Model.Operation>> jsonResult = new JsonResult<List<Jalvavel.Processes.Api.Model.Operation>>();

                try
                {
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    // Both arguments go straight to the service; for example, a call with empId 7
                    // and no wsId becomes GetTodayOperationDetails(7, -1).
                    List<Jalvavel.Processes.Api.Model.Operation> thisDaysOperations = feedbackSevice.GetTodayOperationDetails(empId, wsId);

                    jsonResult.data = thisDaysOperations;
                    jsonResult.status = JsonResult<OperationType>.Status.Success.ToString();
                    jsonResult.message = "";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<OperationType>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Error, "Controller - GetTodayOperationDetails error, message error: " + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<OperationType>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }

                return jsonResult;
            }

            /// <summary>
            /// Get Daily Operation Details for TimeTracker
            /// </summary>
            /// <param name="empId">Employee ID</param>
            /// <param name="wsId">Operation WS ID If -1, then is for all ws</param>
            /// <returns>Operations</returns>
            [HttpGet]
            [SwaggerOperation("AllOperations", Tags = new[] { "Operation" })]
            public JsonResult<List<Jalvavel.Processes.Api.Model.Operation>> GetAllOperationsWithTracking(int empId, int wsId)
            {
                // Unlike GetTodayOperationDetails, wsId here has no default, so the caller has to
                // pass it, using -1 to ask for every workstation.
                JsonResult<List<Jalvavel.Processes.Api.Model.Operation>> jsonResult = new JsonResult<List<Jalvavel.Processes.Api.Model.Operation>>();

                try
                {
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    // The same empId and wsId pair is sent to the service's tracking query, and
                    // its list is placed in data unchanged.
                    List<Jalvavel.Processes.Api.Model.Operation> thisDaysOperations = feedbackSevice.GetAllOperationsWithTracking(empId, wsId);

                    jsonResult.data = thisDaysOperations;
                    jsonResult.status = JsonResult<Jalvavel.Processes.Api.Model.Operation>.Status.Success.ToString();
                    jsonResult.message = "";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<Jalvavel.Processes.Api.Model.Operation>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Error, "Controller - GetAllOperationsWithTracking error, message error: " + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<Jalvavel.Processes.Api.Model.Operation>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }

                return jsonResult;
            }


            #endregion Operation
            #region SaveOperation

            /// <summary>
            /// Save the operation details
            /// </summary>
            /// <param name="operation">Operation details</param>
            /// <returns>Save</returns>
            [HttpPut]
            [SwaggerOperation("SaveOperation", Tags = new[] { "Operation" })]
            public JsonResult<string> SaveOperation(int empId, Processes.Api.Model.Operation operation)
            {
                // Under Web API's default binding, the simple empId comes from the URI and the
                // complex operation object from the body of the PUT request.
                JsonResult<string> jsonResult = new JsonResult<string>();

                try
                {
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    // The service call returns nothing, so success is known only from the absence
                    // of an exception.
                    feedbackSevice.SaveOperation(empId, operation);

                    jsonResult.status = JsonResult<string>.Status.Success.ToString();
                    jsonResult.message = "";
                    // On success, data holds the fixed text "Created" rather than the saved entity
                    // or an identifier.
                    jsonResult.data = "Created";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    // As in the other actions, a business exception clears data and reports Fail
                    // with the service's message, leaving the caller to decide whether to resubmit
                    // the operation.
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    // The null-conditional access keeps this log line from throwing when the body
                    // did not bind and operation is null; in that case the type id adds nothing to
                    // the message.
                    Log.WriteLog(LogEventType.Error, "Controller - SaveOperation error " + operation?.OperationTypeId + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<string>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }

                return jsonResult;
            }

            #endregion SaveOperation

            #region Project

            /// <summary>
            /// Get the projects
            /// </summary>
            /// <param name="empId">Employee ID </param>
            /// <returns>Projects</returns>
            [HttpGet]
            [SwaggerOperation("GetProjects", Tags = new[] { "Operation" })]
            public JsonResult<List<Project>> GetProjects(int empId, int cpyId)
            {
                // Projects are looked up for the employee within the given company, and both
                // values go to the service unchanged.
                JsonResult<List<Project>> jsonResult = new JsonResult<List<Project>>();

                try
                {
                    FeedbackMobileService feedbackSevice = new FeedbackMobileService(AuthToken);

                    // The var here takes whatever list type the service returns and is assigned
                    // directly to data, so that type has to match List<Project>.
                    var projects = feedbackSevice.GetProjects(empId, cpyId);

                    jsonResult.data = projects;
                    jsonResult.status = JsonResult<List<Project>>.Status.Success.ToString();
                    jsonResult.message = "";
                }
                catch (SpFeedbackMobileBusinessException ex)
                {
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<List<Project>>.Status.Fail.ToString();
                    jsonResult.message = ex.Message;
                }
                catch (Exception ex)
                {
                    // Only cpyId is recorded in this log entry, followed directly by the exception
                    // message.
                    Log.WriteLog(LogEventType.Error, "Controller - GetProjects error for parameters (cpyId: " + cpyId.ToString() + ex.Message);
                    jsonResult.data = null;
                    jsonResult.status = JsonResult<List<Project>>.Status.Error.ToString();
                    jsonResult.message = ex.Message;
                }
                // As in the other actions, the envelope is always returned and the action itself
                // raises no HTTP error, so the outcome lives only in status and message.
                return jsonResult;
            }
            #endregion Project
        }
    }
