/*
 * Exposes HTTP GET endpoints that fetch a round, a unit, part lists, a single part and part
 * documents through FeedbackMobileService. Each action builds a fresh service from the request's
 * AuthToken and calls one getter. It wraps the outcome in a JsonResult whose status string is
 * Success, Fail for SpFeedbackMobileBusinessException, or Error for any other exception, and only
 * the Error path is logged. GetPartDocuments instead returns a raw multipart HTTP response built
 * around the class-wide static boundary, with failures mapped to status 500.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using ValvoNia.Base;
using Jalvavel.Rest.FeedbackMobile.Security;
using System.Net.Http.Headers;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

using Swashbuckle.Swagger.Annotations;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using ValvoNia.Base.Enums;
using ObjectType = ValvoNia.Cad.Graphics.ObjectType;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Every action in this controller requires the FbkAuthorize filter to pass before it runs.
    /// </summary>
    // [FbkAuthorize]: one copy, on FbkController.cs.
    public partial class FbkController : ApiController
    {

        //static storage of mime boundary.  Gets reset every time the service is restarted.
        private static string boundary = Guid.NewGuid().ToString();


       // AuthToken: one copy, in FbkController.GetProcessingsForWorkstationAndBundle.cs (the token FbkAuthorize stores in the request properties).

        /// <summary>
        /// Obtiene los datos generales de un Round
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Round", Tags = new[] { "Feedback Service" })]
        public JsonResult<Model.Round> Round(int roundId)
        {
                  
                // Every branch sets data, status and message, so the caller always receives a
                // status string in the envelope rather than an HTTP error code.
                JsonResult<Model.Round> jr = new JsonResult<Model.Round>(); 
                Model.Round round = null;

                try
                {
                    // A new service instance is created per call and bound to the token stored for
                    // this request, so nothing is shared between requests.
                    FeedbackMobileService fmService = new FeedbackMobileService(AuthToken);
                    round = fmService.GetRound(roundId);
                                        
                    jr.data = round;
                    jr.status = JsonResult<Model.Round>.Status.Success.ToString();
                    // Success carries an empty message rather than null.
                    jr.message = "";
                }
                catch(SpFeedbackMobileBusinessException bEx)
                {
                    
                    // Business exceptions count as expected failures: they are reported as Fail
                    // with their own message and are not written to the log.
                    jr.status = JsonResult<Model.Round>.Status.Fail.ToString();
                    jr.data = null;
                    jr.message = bEx.Message;
                }
                catch (Exception erri)
                {
                 

                    // Only unexpected exceptions reach the log, prefixed with the requested id;
                    // the raw exception message is also sent back to the client.
                    Log.WriteLog(LogEventType.Error, "RoundId:" + roundId.ToString() + erri.Message);
                    jr.status = JsonResult<Model.Round>.Status.Error.ToString();
                    jr.data = null;
                    jr.message = erri.Message;
                }

                return jr;
        }

        /// <summary>
        /// Obtiene los datos de la unidad pasada como parámetro
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Unit", Tags = new[] { "Feedback Service" })]
        public JsonResult<Unit> Unit(int unitId)
        {

            // Follows the same envelope pattern as Round: Success, Fail for business exceptions,
            // and Error, which is logged, for anything else.
            JsonResult<Unit> jr = new JsonResult<Unit>();
            Unit unit = null;
            try
            {
                FeedbackMobileService fmService = new FeedbackMobileService(AuthToken);
                unit = fmService.GetUnit(unitId);

                jr.data = unit;
                jr.status = JsonResult<Model.Unit>.Status.Success.ToString();
                jr.message = "";
            }
            catch (SpFeedbackMobileBusinessException bEx)
            {
                
                jr.status = JsonResult<Model.Unit>.Status.Fail.ToString();
                jr.data = null;
                jr.message = bEx.Message;
            }
            catch (Exception erri)
            {


                Log.WriteLog(LogEventType.Error, "unitId:" + unitId.ToString() + erri.Message);
                jr.status = JsonResult<Model.Unit>.Status.Error.ToString();
                jr.data = null;
                jr.message = erri.Message;
            }

            return jr;
        }

        #region Parts
        
        /// <summary>
        /// Obtiene lista con datos de piezas
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Parts", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Part>> Parts(int cpyId, int empId, int wsId)
        {

            JsonResult<List<Part>> jr = new JsonResult<List<Part>>();
            // The empty list is overwritten by the service result on success and replaced by null
            // on any failure, so clients see null data rather than an empty list after an error.
            List<Part> lPart = new List<Part>();
            try
            {
                FeedbackMobileService fmService = new FeedbackMobileService(AuthToken);
                // The service takes the employee id before the company id, the reverse of this
                // action's parameter order.
                lPart = fmService.GetParts(empId, cpyId, wsId);

                jr.data = lPart;
                jr.status = JsonResult<List<Part>>.Status.Success.ToString();
                jr.message = "";
            }
            catch (SpFeedbackMobileBusinessException bEx)
            {
               
                jr.status = JsonResult<List<Part>>.Status.Fail.ToString();
                jr.data = null;
                jr.message = bEx.Message;
            }
            catch (Exception erri)
            {


                // All three ids are written to the log so the failing query can be identified.
                Log.WriteLog(LogEventType.Error, "cpyId:" + cpyId.ToString() + " empId:" + empId.ToString() + " wsId:" + wsId.ToString() + erri.Message);
                jr.status = JsonResult<Model.Unit>.Status.Error.ToString();
                jr.data = null;
                jr.message = erri.Message;
            }

            return jr;
        }
        /// <summary>
        /// Obtiene lista con datos de la pieza 
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetPartsByKeydiId", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Part>> GetPartsByKeydiId(int cpyId, int empId, int keydiId)
        {

            JsonResult<List<Part>> jr = new JsonResult<List<Part>>();
            List<Part> lPart = new List<Part>();
            try
            {
                FeedbackMobileService fmService = new FeedbackMobileService(AuthToken);
                // Arguments follow the same order as GetParts: employee, then company, then the
                // keydi id.
                lPart = fmService.GetPartsByKeydiId(empId, cpyId, keydiId);

                jr.data = lPart;
                jr.status = JsonResult<List<Part>>.Status.Success.ToString();
                jr.message = "";
            }
            catch (SpFeedbackMobileBusinessException bEx)
            {

                jr.status = JsonResult<List<Part>>.Status.Fail.ToString();
                jr.data = null;
                jr.message = bEx.Message;
            }
            catch (Exception erri)
            {


                Log.WriteLog(LogEventType.Error, "cpyId:" + keydiId.ToString()  + erri.Message);
                jr.status = JsonResult<List<Part>>.Status.Error.ToString();
                jr.data = null;
                jr.message = erri.Message;
            }

            return jr;
        }
        /// <summary>
        /// Obtiene el objeto pieza si existe
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Part", Tags = new[] { "Feedback Service" })]
        public JsonResult<Part> Part(int cpyId, int empId, int wsId, int pcsId)
        {

            JsonResult<Part> jr = new JsonResult<Part>();
            // This default Part is never returned; data ends up as either the service result or
            // null.
            Part part = new Part();
            try
            {
                FeedbackMobileService fmService = new FeedbackMobileService(AuthToken);
                part = fmService.GetPart(empId, cpyId, wsId, pcsId);

                jr.data = part;
                jr.status = JsonResult<Part>.Status.Success.ToString();
                jr.message = "";
            }
            catch (SpFeedbackMobileBusinessException bEx)
            {
               
                jr.status = JsonResult<Part>.Status.Fail.ToString();
                jr.data = null;
                jr.message = bEx.Message;
            }
            catch (Exception erri)
            {


                // The log line records all four ids of the requested part.
                Log.WriteLog(LogEventType.Error, "cpyId:" + cpyId.ToString() + " empId:" + empId.ToString() + " wsId:" + wsId.ToString() + " pcsId:" + pcsId.ToString() + erri.Message);
                jr.status = JsonResult<Part>.Status.Error.ToString();
                jr.data = null;
                jr.message = erri.Message;
            }

            return jr;
        }
        /// <summary>
        /// Obtiene los documentos para la pieza y el ensamblaje referenciados
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetPartDocuments", Tags = new[] { "Feedback Service" })]
        public HttpResponseMessage GetPartDocuments(int employeeId, int companyId, int partId, int assemblyId)
        {
               // The response starts as 200 OK with no content and stays that way, with an empty
               // body, when neither the part nor the assembly has documents.
               HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK);
                    
                try
                {

                    FeedbackMobileService fService = new FeedbackMobileService(AuthToken);
                    // The static boundary is passed in so that the delimiters written into the
                    // body match the boundary parameter set on the header later.
                    MultipartFormDataContent multiPartFormData = new MultipartFormDataContent(boundary);

                    // Part documents are fetched first and assembly documents are appended after
                    // them, so part entries precede assembly entries in the multipart body.
                    List<Model.Shipping.Document> list = fService.GetDocument(partId,
                                                                                       companyId,
                                                                                       ObjectType.Part.ToString(),
                                                                                       null);

                    // Both lookups pass the object type as the name of the CAD ObjectType enum
                    // value and pass null as the last argument.
                    List<Model.Shipping.Document> listAssembly = fService.GetDocument(assemblyId,
                                                                                       companyId,
                                                                                       ObjectType.Assembly.ToString(),
                                                                                       null);

                    if (listAssembly.Count > 0)
                        list.AddRange(listAssembly);

                    foreach (Model.Shipping.Document document in list)
                    {


                        // Each document's bytes become one section of the multipart body.
                        var byteContent = new ByteArrayContent(document.DocumentBytes);
                
                        // In that section's Content-Disposition header, the document name is the
                        // form-field name and the document id, as text, is the file name.
                        multiPartFormData.Add(byteContent, document.DocumentName, document.DocumentId.ToString());
                        
                    }

                    // Content is attached only when at least one document was found.
                    if (list.Count > 0)
                    {
                        response.Content = multiPartFormData;
                        // Replacing ContentType drops the boundary parameter that
                        // MultipartFormDataContent had set. The next line therefore adds it back,
                        // quoted; without it, clients could not split the body into its sections.
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("multipart/form-data");
                        response.Content.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("boundary", "\"" + boundary + "\""));
                    }
                }
                catch (SpFeedbackMobileBusinessException bEx)
                {
                      // Business failures become a 500 whose reason phrase is the exception
                      // message; they are not logged.
                      response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                      response.ReasonPhrase = bEx.Message;
                }
                catch (Exception erri)
                {
                    Log.WriteLog(LogEventType.Error, "cpyId:" + employeeId.ToString() + "cpyId:" + companyId.ToString() + "piess:" + partId.ToString() + erri.Message);
                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                    // Carriage returns and line feeds are replaced with spaces because the reason
                    // phrase travels in the HTTP status line, which cannot contain line breaks.
                    response.ReasonPhrase = erri.Message.Replace("\r", " ").Replace("\n", " ");
                }

                return response;
        }

        #endregion

    }
}
