/*
 * Exposes feedback-service operations as HTTP endpoints: saving one or many bundles, and reading
 * processings and parts by employee, workstation and other identifiers. Every action follows the
 * same path: it creates a fresh FeedbackMobileService from the controller's AuthToken, makes one
 * service call, and wraps the outcome in a JsonResult envelope with a status, a message and data.
 * Business exceptions become a Fail status carrying the exception message, while any other
 * exception is logged first and then reported as Error. Nothing is kept between requests apart
 * from the token the controller supplies.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;

namespace Jalvavel.Rest.FeedbackMobile
{
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        // BUNDLE
        [HttpPut]
        [SwaggerOperation("SaveBundle", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> SaveBundle(int empId, int cpyId, int wsId, Bundle bundle)
        {
            // The envelope is filled in exactly one of three ways below, so the caller always gets
            // a status and a message, and data is null whenever the call did not succeed.
            var jsonResult = new JsonResult<string>();

            try
            {
                // Each request builds its own service instance from the caller's token, so no
                // service state is shared across calls or across actions.
                var fbkMngr = new FeedbackMobileService(AuthToken);
                fbkMngr.SaveBundle(empId, cpyId, wsId, bundle);

                // A successful save has no entity to return, so data carries the literal text "ok"
                // and the message is left empty rather than null.
                jsonResult.message = "";
                jsonResult.status = JsonResult<Bundle>.Status.Success.ToString();
                jsonResult.data = "ok";
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                // Unexpected failures are logged with the request identifiers before the
                // exception's message goes back to the client as an Error status.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "FbkController/SaveBundle - empId: " + cpyId + " - cpyId: " + empId + " - pcsId: " + wsId + exception.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            // Exceptions are not rethrown, so this action returns normally even when the save
            // failed and the envelope status is the only signal of the outcome.
            return jsonResult;
        }
        
        // BUNDLES
        [HttpPut]
        [SwaggerOperation("SaveBundles", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> SaveBundles(int cpyId, int empId, int wsId, Bundles bundles)
        {
            // Bundles mirrors SaveBundle, but takes a Bundles collection in a single service call,
            // with the same Success, Fail and Error outcomes.
            var jsonResult = new JsonResult<string>();

            try
            {
                var fbkMngr = new FeedbackMobileService(AuthToken);
                // The route binds cpyId before empId, while the service takes empId first, so the
                // two are swapped here to match the service's parameter order.
                fbkMngr.SaveBundles(empId, cpyId, wsId, bundles);

                jsonResult.message = "";
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
                jsonResult.data = "ok";
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<List<Bundle>>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "FbkController/SaveBundles - cpyId: " + cpyId + " - empId: " + empId + " - wsId: " + wsId + exception.Message, "", "");
                jsonResult.status = JsonResult<List<Bundle>>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        // PROCESSING
        [HttpGet]
        [SwaggerOperation("Processing", Tags = new[] { "Feedback Service" })]
        public JsonResult<Processing> Processing(int empId, int pcsId)
        {
            var jsonResult = new JsonResult<Processing>();
            // Left unassigned until the service returns, so on any exception the envelope's data
            // is set to null explicitly and never to a partial result.
            Processing Processing;

            try
            {
                var fbkMngr = new FeedbackMobileService(AuthToken);
                // The lookup uses only the employee and processing identifiers; the result goes to
                // the client unchanged.
                Processing = fbkMngr.GetProcessing(empId, pcsId);

                jsonResult.message = "";
                jsonResult.status = JsonResult<Processing>.Status.Success.ToString();
                jsonResult.data = Processing;
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<Processing>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                // Only pcsId is written into this log entry, even though empId also reaches the
                // service.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "FbkController/GetProcessing - pcsId:"+pcsId + exception.Message, "", "");
                jsonResult.status = JsonResult<Processing>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        // PROCESSINGS
        [HttpGet]
        [SwaggerOperation("ScannedProcessings", Tags = new[] { "Feedback Service" })]
        public JsonResult<Processings> ScannedProcessings(int empId, int pcsId)
        {
            var jsonResult = new JsonResult<Processings>();
            Processings Processings;

            try
            {
                var fbkMngr = new FeedbackMobileService(AuthToken);
                // Takes the same two identifiers as the single-processing lookup but returns the
                // Processings aggregate from the service's GetProcessings.
                Processings = fbkMngr.GetProcessings(empId, pcsId);

                jsonResult.message = "";
                jsonResult.status = JsonResult<Processing>.Status.Success.ToString();
                jsonResult.data = Processings;
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<Processing>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                // A failure here is logged under the service method's name rather than the route
                // name, which helps when matching log lines to service calls.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "FbkController/GetProcessings - pcsId:"+pcsId + exception.Message, "", "");
                jsonResult.status = JsonResult<Processing>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        // PROCESSINGS
        [HttpGet]
        [SwaggerOperation("Processings", Tags = new[] { "Feedback Service" })]
        public JsonResult<Processings> ProcessingsByMefIdWsId(int empId, int mefId, int wsId, int pdeTyp)
        {
            var jsonResult = new JsonResult<Processings>();
            Processings Processings;

            try
            {
                var fbkMngr = new FeedbackMobileService(AuthToken);
                // All four query values go to the service unchanged; this action does no range
                // checks of its own, so rejecting bad values is up to the service.
                Processings = fbkMngr.GetProcessingsByMefIdWsId(empId, mefId, wsId, pdeTyp);

                jsonResult.message = "";
                jsonResult.status = JsonResult<Processing>.Status.Success.ToString();
                jsonResult.data = Processings;
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<Processing>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                // Each identifier is joined to a label in the log text, with the exception message
                // added straight after the last value.
                ValvoNia.Base.Log.WriteLog(
                    ValvoNia.Base.Enums.LogEventType.Error,
                    "FbkController/GetProcessingsByMefIdWsId - emlId: "+ mefId + " - wsId: "+ wsId + " - pdeTyp: " + pdeTyp + exception.Message, 
                    "", 
                    "");
                jsonResult.status = JsonResult<Processing>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            return jsonResult;
        }

        // PARTS
        [HttpGet]
        [SwaggerOperation("GetPartsByMefIdWsId", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Part>> GetPartsByMefIdWsId(int empId, int mefId, int wsId)
        {
            var jsonResult = new JsonResult<List<Part>>();
            List<Part> Parts;

            try
            {
                var fbkMngr = new FeedbackMobileService(AuthToken);
                // The list from the service is returned as is; this action does not turn an empty
                // list into an error.
                Parts = fbkMngr.GetPartsByMefIdWsId(empId, mefId, wsId);

                jsonResult.message = "";
                jsonResult.status = JsonResult<List<Part>>.Status.Success.ToString();
                jsonResult.data = Parts;
            }
            catch (SpFeedbackMobileBusinessException exception)
            {
                jsonResult.status = JsonResult<List<Part>>.Status.Fail.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            catch (Exception exception)
            {
                // Unlike the processing lookups, this log entry records all three request
                // identifiers.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "FbkController/GetPartsByMefIdWsId - empId: "+ empId+" - mefId: "+mefId+" - wsId: "+wsId+exception.Message, "", "");
                jsonResult.status = JsonResult<List<Part>>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }

            // As in every action here, any failure shows up only in the envelope's status and
            // message, never as an exception thrown to the caller.
            return jsonResult;
        }
    }
}
