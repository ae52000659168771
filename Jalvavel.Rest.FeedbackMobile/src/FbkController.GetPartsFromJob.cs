/*
 * Exposes HTTP actions that let a mobile client read the parts, bars and bundles being worked in a
 * job, an operation's data for tracking, and time-tracking job reports. Every action follows the
 * same path: it creates a FeedbackMobileService from the controller's AuthToken, passes its
 * arguments to the matching service method, and wraps the returned value in a JsonResult envelope.
 * A business exception from the service becomes a Fail status carrying its message. Any other
 * exception is first written to the error log and then reported with an Error status.
 */
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;
using Log = ValvoNia.Base.Log;
using ApiModel = Jalvavel.Processes.Api.Model;
using TimeTracking = Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;

namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : ApiController
    {
        // ReSharper disable InconsistentNaming

        #region PartsInJob

        /// <summary>
        /// Operacion GET, devuelve las piezas que se estan trabajando en un trabajo de una fabrica
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetPartsFromJob", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Part>> GetPartsFromJob(int empId, int jobId)
        {
            // The envelope is built before the try block, so the success branch and both catches
            // fill the same object and a single return sends it back.
            var jsonResult = new JsonResult<List<Part>>();
            try
            {
                // A new service instance is created for each request from the caller's AuthToken.
                var s = new FeedbackMobileService(AuthToken);

                var result = s.GetPartsFromJob(empId, jobId);
                jsonResult.data = result;
                // The status is the enum member name as text. A successful call returns status
                // "Success", an empty message, and in data the list exactly as the service
                // returned it.
                jsonResult.status = JsonResult<List<Part>>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                // Business exceptions are expected failures: their message goes to the client with
                // status "Fail" and nothing is logged. This catch must stay before the general
                // one, because C# rejects a catch for a derived exception type placed after a
                // catch for its base type.
                jsonResult.status = JsonResult<List<Part>>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                // Only unexpected exceptions are logged. The job id and the exception message are
                // joined with no separator, so job 42 failing with "Timeout" logs "...trabajo:
                // 42Timeout".
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar los componentes del trabajo: " + jobId.ToString() + e.Message, "", "");
                // Error, unlike Fail, marks the failure as unexpected. Data is set to null
                // explicitly, so the client gets no result alongside an error.
                jsonResult.status = JsonResult<List<Part>>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            // The action returns normally in all three branches, so the client reads the outcome
            // from status rather than from a thrown exception.
            return jsonResult;
        }

        #endregion

        #region BarsInJob

        /// <summary>
        /// Operacion GET, devuelve las barras que se estan trabajando en un trabajo de una fabrica
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetBarsFromJob", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Bar>> GetBarsFromJob(int empId, int jobId)
        {
            // Same envelope and error handling as GetPartsFromJob; only the service call, the
            // result type and the log text differ.
            var jsonResult = new JsonResult<List<Bar>>();
            try
            {
                var s = new FeedbackMobileService(AuthToken);

                // Bars come from the service's GetBarsFromJob, called with the same employee and
                // job ids the client sent.
                var result = s.GetBarsFromJob(empId, jobId);
                jsonResult.data = result;
                jsonResult.status = JsonResult<List<Bar>>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                jsonResult.status = JsonResult<List<Bar>>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar las barras del trabajo: " + jobId.ToString() + e.Message, "", "");
                jsonResult.status = JsonResult<List<Bar>>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        #endregion

        #region BundlesInJob

        /// <summary>
        /// Operacion GET, devuelve los paquetes que se estan trabajando en un trabajo de una fabrica
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetBundlesFromJob", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Bundle>> GetBundlesFromJob(int empId, int jobId)
        {
            // Same flow again, this time returning the bundles of the job.
            var jsonResult = new JsonResult<List<Bundle>>();
            try
            {
                var s = new FeedbackMobileService(AuthToken);

                var result = s.GetBundlesFromJob(empId, jobId);
                jsonResult.data = result;
                jsonResult.status = JsonResult<List<Bundle>>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                jsonResult.status = JsonResult<List<Bundle>>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                // The log text names bundles, so this failure can be told apart from the parts and
                // bars lookups that share the same structure.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar los paquetes del trabajo: " + jobId.ToString() + e.Message, "", "");
                jsonResult.status = JsonResult<List<Bundle>>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        #endregion

        #region OperationForTracking

        /// <summary>
        /// Operacion GET, Obtiene datos de la operacion para el tracking
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="opId"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetOperationForTracking", Tags = new[] { "Operation" })]
        public JsonResult<ApiModel.Operation> GetOperationForTracking(int empId, int opId)
        {
            // This lookup is keyed by operation id rather than job id. Its result type comes from
            // the ApiModel namespace, not from the feedback model used by the other actions.
            var jsonResult = new JsonResult<ApiModel.Operation>();
            try
            {
                var s = new FeedbackMobileService(AuthToken);

                var result = s.GetOperationForTracking(empId, opId);
                jsonResult.data = result;
                jsonResult.status = JsonResult<ApiModel.Operation>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                jsonResult.status = JsonResult<ApiModel.Operation>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                // The log entry records opId, the only identifier that locates the failed lookup.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar los datos de la operacion: " + opId.ToString() + e.Message, "", "");
                jsonResult.status = JsonResult<ApiModel.Operation>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        #endregion

        #region TimeTracking

        /// <summary>
        /// Operacion PUT, Obtiene informacion necesaria para crear el reporte de Timetracking por trabajo, segun las entidades de produccion disponibles.
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="cpyId"></param>
        /// <param name="pdEntities"></param>
        /// <returns></returns>
        [HttpPut]
        [SwaggerOperation("GetTimeTrackingJobs", Tags = new[] { "Feedback Service" })]
        public JsonResult<TimeTracking.TimeTrackingJobs> GetTimeTrackingJobs(int empId, int cpyId, ProductionEntities pdEntities)
        {
            // Declared as PUT because the production entities travel in the request body. In
            // ASP.NET Web API the complex pdEntities parameter binds from the body by default,
            // while the two ints bind from the URI.
            var jsonResult = new JsonResult<TimeTracking.TimeTrackingJobs>();
            try
            {
                var s = new FeedbackMobileService(AuthToken);

                // Employee id, company id and the production entities all go to the service, which
                // builds the TimeTrackingJobs result from them.
                var result = s.GetTimeTrackingJobs(empId, cpyId, pdEntities);
                jsonResult.data = result;
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                // With no single job id available, the log records empId and cpyId. The pieces are
                // concatenated without spaces, so empId 3 and cpyId 7 give "empId: 3cpyId: 7"
                // directly followed by the exception message.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar los datos para el reporte de Timetracking para Marta Ruiz " + "empId: " + empId + "cpyId: " + cpyId + e.Message, "", "");
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }


        /// <summary>
        /// Operacion PUT, Obtiene informacion de Timetracking por trabajo, segun la clase de produccion "Parts"
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="cpyId"></param>
        /// <param name="parts"></param>
        /// <returns></returns>
        [HttpPut]
        [SwaggerOperation("GetTimeTrackingJobsForParts", Tags = new[] { "Feedback Service" })]
        public JsonResult<TimeTracking.TimeTrackingJobs> GetTimeTrackingJobsForParts(int empId, int cpyId, Parts parts)
        {
            // Same flow as GetTimeTrackingJobs, but the request body is bound to the Parts type
            // instead of ProductionEntities.
            var jsonResult = new JsonResult<TimeTracking.TimeTrackingJobs>();
            try
            {
                var s = new FeedbackMobileService(AuthToken);

                // The call goes to a service method also named GetTimeTrackingJobs. C# picks the
                // overload from the static type Parts, so changing this parameter's type can
                // change which service method runs.
                var result = s.GetTimeTrackingJobs(empId, cpyId, parts);
                jsonResult.data = result;
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Success.ToString();
                jsonResult.message = "";
            }
            catch (FeedbackException.SpFeedbackMobileBusinessException e)
            {
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Fail.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            catch (Exception e)
            {
                // The log text differs from the general time-tracking action, so failures of the
                // two actions can be told apart in the log.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Imposible recuperar los datos para el reporte de Timetracking para piezas para Marta Ruiz " + "empId: " + empId + "cpyId: " + cpyId + e.Message, "", "");
                jsonResult.status = JsonResult<TimeTracking.TimeTrackingJobs>.Status.Error.ToString();
                jsonResult.message = e.Message;
                jsonResult.data = null;
            }
            // Like every action here, the envelope is returned whether the call succeeded, failed
            // with a business error or hit an unexpected exception.
            return jsonResult;
        }

        #endregion
    }
}
