/*
 * Part of an ASP.NET Web API controller whose actions each build a FeedbackMobileService from the
 * request's AuthToken, make one service call and wrap its outcome for the mobile client.
 * GetNestingDocuments returns a raw HttpResponseMessage whose body is a multipart set of
 * documents. The link actions (Assembly3D, Part3D, Bar3D, PlateNesting2D) and the save actions
 * (SavePart, SaveParts) return a JsonResult<string> carrying status, message and data. Errors fall
 * into two tiers: SpFeedbackMobileBusinessException is turned into a failure reply without
 * logging, while any other exception is logged through WriteLog first. TradMessage, shared by
 * three of the link actions, shapes the error text against TradMobileRepository.Translations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Repository;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using static ValvoNia.Base.Log;
using Document = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document;
using System.Net.Http.Headers;
using Swashbuckle.Swagger.Annotations;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Every action in this controller needs the FbkAuthorize check to pass before it runs.
    /// </summary>
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {
        // boundary: one copy, in FbkController.Round.cs.

        // AuthToken: one copy, in FbkController.GetProcessingsForWorkstationAndBundle.cs (the token FbkAuthorize stores in the request properties).

        [HttpGet]
        [SwaggerOperation("GetNestingDocuments", Tags = new[] { "Feedback Service" })]
        public HttpResponseMessage GetNestingDocuments(int employeeId, int companyId, int nesBarId)
        {
            // The response starts as 200 OK with no content; if the service returns no documents
            // it is sent back like that, as an empty 200.
            HttpResponseMessage result = new HttpResponseMessage();
           result.StatusCode = System.Net.HttpStatusCode.OK;
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The boundary is the one generated when the service starts, shared by every
                // response.
                MultipartFormDataContent multiPart = new MultipartFormDataContent(boundary);
                // Every document in the returned list becomes one part of the multipart body, in
                // list order.
                List<Document> documents = service.GetNestingDocument(nesBarId, companyId, null);
                foreach (Document document in documents)
                {
                    // Each part holds the raw document bytes. The document name becomes the form
                    // field name and the id string becomes the file name in the part's
                    // Content-Disposition; for example, DocumentId 42 gives the file name "42".
                    ByteArrayContent byteDoc = new ByteArrayContent(document.DocumentBytes);
                    multiPart.Add(byteDoc, document.DocumentName, document.DocumentId.ToString());
                }
                // The multipart content is attached only when there is at least one document, so
                // an empty list never produces a body with only a closing boundary.
                if (documents.Count > 0)
                {
                    result.Content = multiPart;
                    // The Content-Type is set again and keeps the boundary parameter that
                    // MultipartFormDataContent set, so a client reading this header can split the
                    // parts.
                    NameValueHeaderValue boundaryParam = result.Content.Headers.ContentType.Parameters.First(p => p.Name == "boundary");
                    // Assigning a new media type header drops every parameter of the old one. That
                    // is why the boundary was captured beforehand; reading it after this line
                    // would make First throw.
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue("multipart/form-data");
                    result.Content.Headers.ContentType.Parameters.Add(boundaryParam);
                }
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // A business exception replaces the whole response, so any multipart content
                // already built is discarded. The client gets a 500 with the exception message as
                // the reason phrase, and nothing is logged.
                result = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                result.ReasonPhrase = ex.Message;
            }
            catch (Exception e)
            {
                // Only unexpected exceptions are logged, together with all three request ids to
                // trace the call.
                WriteLog(LogEventType.Error, "GetNestingDocuments " + employeeId.ToString() + " " + companyId.ToString() + " " + nesBarId.ToString() + " " + e.Message);
                result = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                // The reason phrase travels on the HTTP status line, which cannot carry line
                // breaks, so CR and LF are turned into spaces.
                result.ReasonPhrase = e.Message.Replace("\r", " ").Replace("\n", " ");
            }
            return result;
        }

        [HttpGet]
        [SwaggerOperation("Assembly3D", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> Assembly3D(int assId)
        {
            // The status is set last in the try block, so Success is only reported once the
            // service call has returned a link.
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                string urlLink = service.GetAssembly3D(assId);

                result.message = string.Empty;
                result.data = urlLink;
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Fail marks a business rule rejection, with the exception message passed straight
                // to the client. Error, set in the general catch, marks an unexpected failure that
                // has also been logged.
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                WriteLog(LogEventType.Error, "assId = " + assId.ToString() + " " + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                // The message goes through TradMessage, so a message that is a translation key
                // loses its "id:" prefix before reaching the client.
                result.message = TradMessage(e);
                result.data = null;
            }
            return result;
        }

        [HttpGet]
        [SwaggerOperation("Part3D", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> Part3D(int pceId)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                string urlLink = service.GetPart3D(pceId);

                result.message = string.Empty;
                result.data = urlLink;
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                WriteLog(LogEventType.Error, "pceId = " + pceId.ToString() + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = TradMessage(e);
                result.data = null;
            }
            return result;
        }

        [HttpGet]
        [SwaggerOperation("Bar3D", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> Bar3D(int nesBarId)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                string urlLink = service.GetBar3D(nesBarId);

                result.message = string.Empty;
                result.data = urlLink;
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                WriteLog(LogEventType.Error, "nesBarId = " + nesBarId.ToString() + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = TradMessage(e);
                result.data = null;
            }
            return result;
        }
        /// <summary>
        /// Returns the exception message unchanged unless the translation dictionary is loaded and
        /// holds that exact message as a key. In that case every "id:" occurrence is removed: a
        /// message "id:X" found as a key is returned as "X".
        /// </summary>
        private static string TradMessage(Exception ex)
        {
            string value = null;
            // A null or empty dictionary skips the lookup, which avoids a null dereference before
            // translations are loaded.
            if (TradMobileRepository.Translations != null && TradMobileRepository.Translations.Any())
            {
                if (TradMobileRepository.Translations.TryGetValue(ex.Message, out value))
                {
                    return ex.Message.Replace("id:", "");
                }
            }
            return ex.Message;
        }
        [HttpGet]
        [SwaggerOperation("PlateNesting2D", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> PlateNesting2D(int nesBarId)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                string urlLink = service.GetPlateNesting2D(nesBarId);

                result.message = string.Empty;
                result.data = urlLink;
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                WriteLog(LogEventType.Error, "nesBarId = " + nesBarId.ToString() + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                // Unlike Assembly3D, Part3D and Bar3D, this action returns the raw exception
                // message without passing it through TradMessage.
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        [HttpPut]
        [SwaggerOperation("SavePart", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> SavePart(int empId, int cpyId, int wsId, Part part)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The service call returns nothing, so success is known only by the absence of an
                // exception.
                service.SavePart(empId, cpyId, wsId, part);

                result.message = string.Empty;
                // On success, data carries a fixed confirmation text rather than anything from the
                // service, and message stays empty.
                result.data = "Enregistrement effectué";
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // The log entry names the company, employee and workstation, followed directly by
                // the exception message.
                WriteLog(LogEventType.Error, string.Format("cpyId: {0}, empId: {1}, wsId: {2}", cpyId, empId, wsId) + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }
        [HttpPut]
        [SwaggerOperation("SaveParts", Tags = new[] { "Feedback Service" })]
        public JsonResult<string> SaveParts(int cpyId, int empId, int wsId, Parts parts)
        {
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The arguments go to the service as employee, company, workstation, which is a
                // different order from this action's own parameters (company first). Keep this
                // mapping if either signature changes.
                service.SaveParts(empId, cpyId, wsId, parts);

                result.message = string.Empty;
                result.data = "Enregistrement effectué";
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // The log line is prefixed with the action name so it can be told apart from
                // SavePart entries, which log the same three ids.
                WriteLog(LogEventType.Error, "SaveParts - cpyId:" + cpyId.ToString() + ", empId:" + empId.ToString() + ", wsId:" + wsId.ToString() + ", e.Message:" + e.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

    }
}
