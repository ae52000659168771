/*
 * Web API actions for shipping documents and offline data, all under the "Shipping Service"
 * Swagger tag. The two GET image actions load the stored documents for a carriage or a package and
 * return them as one multipart/form-data response. SendPackageImages buffers the uploaded
 * multipart body and stores each file part as a package document. The other actions delete
 * documents or save offline shipment data. Each action builds a fresh ShippingMobileService from
 * AuthToken and turns outcomes into a status: a SpFeedbackMobileBusinessException becomes Fail (or
 * a 500 with its message), and any other exception is logged and becomes Error (or a 500).
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>  
    /// ShipmentController (Swagger TAG = Shipping Service)
    /// </summary>  
    public partial class ShpController: ApiController
    {
        /// <summary>
        /// Get Carriage Images
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="companyId">CompanyID</param>
        /// <param name="carriageId">CarriageId</param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetCarriageImages", Tags = new[] { "Shipping Service" })]
        public HttpResponseMessage GetCarriageImages(int employeeId, int companyId, int carriageId)
        {
            // The response starts as 200 OK with no content, so a carriage with no documents still
            // gets a 200, just with an empty body.
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            MultipartFormDataContent multiFormDataContent;
            List<Document> documents;
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                // The same boundary value is given to the content and to the Content-Type header
                // set below; clients split the body into parts using the header's boundary, so the
                // two must match.
                multiFormDataContent = new MultipartFormDataContent(boundary);
                // The "Carriage" key with carriageId and companyId selects the documents. If the
                // call returned null, the Count check would throw and be reported through the
                // general catch as a 500.
                documents = shipmentService.GetDocument("Carriage", carriageId, companyId);
                if (documents.Count > 0)
                {
                    foreach (var doc in documents)
                    {
                        var fileContent =
                            new ByteArrayContent(doc.DocumentBytes);
                        // Each document becomes one part: DocumentName is the part's form field
                        // name and the DocumentId text is its file name, so a document with id 42
                        // arrives with filename 42.
                        multiFormDataContent.Add(fileContent, doc.DocumentName, doc.DocumentId.ToString());
                    }
                    result.Content = multiFormDataContent;
                    // The header is set explicitly by parsing a string that carries the same
                    // boundary the content was built with.
                    result.Content.Headers.ContentType =
                    MediaTypeHeaderValue.Parse("multipart/form-data; boundary=" + boundary);
                    // Only the local list reference is cleared before the forced full collection;
                    // the byte arrays stay reachable through the ByteArrayContent parts until the
                    // response is sent.
                    documents = null;
                    GC.Collect();
                }
            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                // Business errors replace the whole response with a bare 500 whose reason phrase
                // is the exception message; they are not logged.
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                result.ReasonPhrase = sfmbe.Message;
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the request's ids before the 500 is built.
                Log.WriteLog(LogEventType.Error, $"Error in Documents API GetCarriageImages : EmpId = {employeeId} | companyId = {companyId} | carriageId = {carriageId} " + ex.Message);
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                // The reason phrase is written into the HTTP status line, which may not contain
                // line breaks, so CR and LF become spaces.
                result.ReasonPhrase = ex.Message.Replace("\r", " ").Replace("\n", " ");
            }
            return result;
        }

        /// <summary>
        /// SendPackageImages
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="companyId">CompanyID</param>
        /// <param name="packageId">PackageId</param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SendPackageImages", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Document>> SendPackageImages(int employeeId, int companyId, int packageId)
        {
            List<Document> addDocs = null;
            // Success, Fail and Error are sent as the enum names in the status field; data is the
            // list of created documents only on success.
            var result = new JsonResult<List<Document>>();
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                addDocs = new List<Document>();
                // Blocking on Result waits until MultipartMemoryStreamProvider has buffered the
                // whole request body in memory; a failure here surfaces as an AggregateException
                // and lands in the general catch.
                var multiFormDataFile = Request.Content.ReadAsMultipartAsync(new MultipartMemoryStreamProvider()).Result;
                foreach (var content in multiFormDataFile.Contents)
                {
                    // Only parts whose Content-Disposition carries a file name are treated as
                    // uploads, so plain form fields are skipped. A part with no
                    // Content-Disposition header at all would throw here.
                    if (content.Headers.ContentDisposition.FileName != null)
                    {
                        // File names usually arrive quoted, as "photo.jpg", so the quotes are
                        // trimmed before storing.
                        var fileName = content.Headers.ContentDisposition.FileName.Trim('\"');
                        var stream = content.ReadAsStreamAsync().Result;
                        // Each file is stored as soon as it is read. If a later part fails,
                        // earlier documents stay created while the response reports data null.
                        var addDoc = shipmentService.CreateDocument("Package", packageId, companyId, fileName, stream);
                        addDocs.Add(addDoc);
                    }
                }

                // A request with no file parts still reports Success, with an empty list as data.
                result.status = JsonResult<List<Document>>.Status.Success.ToString();
                result.data = addDocs;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                result.status = JsonResult<List<Document>>.Status.Fail.ToString();
                result.message = sfmbe.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, $"Error in Documents API SendPackageImages : EmpId = {employeeId} | compnayId = {companyId} | packageId = {packageId} " + ex.Message);
                result.status = JsonResult<List<Document>>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Get Package Images
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="companyId">CompanyID</param>
        /// <param name="packageId">PackageId</param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetPackageImages", Tags = new[] { "Shipping Service" })]
        public HttpResponseMessage GetPackageImages(int employeeId, int companyId, int packageId)
        {
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            MultipartFormDataContent multiFormDataContent;
            List<Document> documents;
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                multiFormDataContent = new MultipartFormDataContent(boundary);
                // Same flow as GetCarriageImages, but the "Package" key and packageId select the
                // documents.
                documents = shipmentService.GetDocument("Package", packageId, companyId);
                if (documents.Count > 0)
                {
                    foreach (var doc in documents)
                    {
                        var fileContent =
                            new ByteArrayContent(doc.DocumentBytes);
                        multiFormDataContent.Add(fileContent, doc.DocumentName, doc.DocumentId.ToString());
                    }
                    result.Content = multiFormDataContent;
                    result.Content.Headers.ContentType =
                    MediaTypeHeaderValue.Parse("multipart/form-data; boundary=" + boundary);
                    documents = null;
                    // As above, the documents stay referenced by the response content after this
                    // collection.
                    GC.Collect();
                }
            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                // Business errors become a bare 500 with the message as reason phrase and are not
                // logged.
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                result.ReasonPhrase = sfmbe.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, $"Error in Documents API GetPackageImages : EmpId = {employeeId} | CompanyId = {companyId} | PackageId = {packageId}" + ex.Message);
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                // Line breaks are removed because the reason phrase goes into the status line.
                result.ReasonPhrase = ex.Message.Replace("\r", " ").Replace("\n", " ");
            }
            return result;
        }

        /// <summary>
        /// Delete Document
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="docIds">List of DocumentId</param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("DeleteDocuments", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> DeleteDocuments(int employeeId, List<int> docIds)
        {
            var result = new JsonResult<string>();
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                // The whole id list goes to the service in one call; how empty, duplicate or
                // unknown ids are handled is decided there.
                shipmentService.DeleteDocuments(docIds);
                result.status = JsonResult<string>.Status.Success.ToString();
                result.message = "";
                // On success, data carries a fixed confirmation text, while on any failure data is
                // null.
                result.data = "Documents removed";

            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = sfmbe.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // docIds may be null when nothing was bound, so an empty list stands in for the
                // join and the log message can still be built.
                Log.WriteLog(LogEventType.Error, $"Error in Documents API DeleteDocument : EmpId = {employeeId} | DocId = {string.Join(",", docIds ?? new List<int>())}" + ex.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Delete Document
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="documentId">DocumentId</param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("DeleteDocument", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> DeleteDocument(int employeeId, int documentId)
        {
            var result = new JsonResult<string>();
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                // Deletes a single document by id through the service; the HTTP GET carries out
                // the removal.
                shipmentService.DeleteDocument(documentId);
                result.status = JsonResult<string>.Status.Success.ToString();
                result.message = "";
                result.data = "Document removed";

            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                // Business failures report Fail with the exception's message and are not logged.
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = sfmbe.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, $"Error in Documents API DeleteDocument : EmpId = {employeeId} | DocId = {documentId}" + ex.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Save ShipmentDetail Offline Data
        /// </summary>
        /// <param name="empId">Employee ID</param>
        /// <param name="shipmentDetailOfflineData">ShipmentDetail OfflineData</param>
        /// <returns></returns>
        [HttpPut]
        [SwaggerOperation("SaveShipmentDetailOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> SaveShipmentDetailOfflineData(int empId, ShipmentDetailOfflineData shipmentDetailOfflineData)
        {
            var result = new JsonResult<string>();
            try
            {
                var shipmentService = new ShippingMobileService(AuthToken);
                // The bound offline data goes to the service unchanged; any checks on its content
                // happen in the service.
                shipmentService.SaveShipmentDetailOfflineData(shipmentDetailOfflineData);
                result.status = JsonResult<string>.Status.Success.ToString();
                result.message = "";
                // Success sends an empty string as data, while failures send null, so clients can
                // tell the two apart by data as well as by status.
                result.data = "";

            }
            catch (SpFeedbackMobileBusinessException sfmbe)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = sfmbe.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, $"Error in Shipment API SaveShipmentDetailOfflineData : EmpId = {empId} " + ex.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

    }
}
