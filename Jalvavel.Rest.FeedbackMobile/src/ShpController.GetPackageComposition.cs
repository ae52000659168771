/*
 * Exposes shipping lookups and image transfer for mobile clients through a Web API controller,
 * each action building a fresh ShippingMobileService from the controller's AuthToken and passing
 * one id on to it. The JSON actions wrap their outcome in a JsonResult whose status is Success,
 * Fail or Error. A SpFeedbackMobileBusinessException maps to Fail and is not logged, while any
 * other exception maps to Error and is logged with the request ids. The two Send actions read a
 * multipart upload and store each file part as a document. GetShipmentImages reads the stored
 * shipment documents back and returns them as a multipart form.
 */
namespace Jalvavel.Rest.FeedbackMobile {
    using System;
    using System.Collections.Generic;
    using System.IO;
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

    /// <summary>The ship management controller class.</summary>
    public partial class ShpController : ApiController {
        /// <summary>Gets the package composition.</summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="packageId">The package id.</param>
        /// <returns>An object indicating the result of the operation.</returns>
        [HttpGet]
        [SwaggerOperation("GetPackageComposition", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<PackageDetail>> GetPackageComposition(Int32 employeeId, Int32 packageId) {
            // Only one of the try or catch branches fills the result, so status, message and data
            // always come from a single outcome.
            JsonResult<List<PackageDetail>> result = new JsonResult<List<PackageDetail>>();
            List<PackageDetail> detail;

            try {
                ShippingMobileService svc = new ShippingMobileService(this.AuthToken);
                // employeeId is not passed to the service; it is used only in the error log text.
                detail = svc.GetPackageComposition(packageId);

                // Success is signalled by an empty message, and the client reads the outcome from
                // status rather than from message.
                result.message = "";
                result.status = JsonResult<List<PackageDetail>>.Status.Success.ToString();
                result.data = detail;
            }
            catch (SpFeedbackMobileBusinessException exp) {
                // Business exceptions send their message to the client as a Fail status without
                // writing to the log.
                result.status = JsonResult<List<PackageDetail>>.Status.Fail.ToString();
                result.message = exp.Message;
                result.data = null;
            }
            catch (Exception exp) {
                // Unexpected errors are logged before the Error result is built, so the server log
                // keeps the employee and package ids for tracing.
                Log.WriteLog(LogEventType.Error, "Update composition for employee " + employeeId.ToString() + " packageId " + packageId.ToString() + exp.Message);
                result.status = JsonResult<List<PackageDetail>>.Status.Error.ToString();
                result.message = exp.Message;
                result.data = null;
            }

            return (result);
        }

        /// <summary>Gets the carriage composition.</summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="carriageId">The carriage id.</param>
        /// <returns>An object indicating the result of the operation.</returns>
        [HttpGet]
        [SwaggerOperation("GetCarriageComposition", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Shipment>> GetCarriageComposition(Int32 employeeId, Int32 carriageId) {
            JsonResult<List<Shipment>> result = new JsonResult<List<Shipment>>();
            List<Shipment> detail;

            try {
                ShippingMobileService svc = new ShippingMobileService(this.AuthToken);
                // Returns the shipments for the carriage in whatever order the service supplies
                // them.
                detail = svc.GetCarriageComposition(carriageId);

                result.message = "";
                result.status = JsonResult<List<Shipment>>.Status.Success.ToString();
                result.data = detail;
            }
            catch (SpFeedbackMobileBusinessException exp) {
                // Data is set to null on failure so a client never receives partial shipment data
                // alongside a Fail or Error status.
                result.status = JsonResult<List<Shipment>>.Status.Fail.ToString();
                result.message = exp.Message;
                result.data = null;
            }
            catch (Exception exp) {
                Log.WriteLog(LogEventType.Error, "Update composition for employee " + employeeId.ToString() + " packageId " + carriageId.ToString() + exp.Message);
                result.status = JsonResult<List<Shipment>>.Status.Error.ToString();
                result.message = exp.Message;
                result.data = null;
            }

            return (result);
        }

        /// <summary>Creates the shipment document.</summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="companyId">The company id.</param>
        /// <param name="shipmentId">The shipment id.</param>
        /// <returns>An object indicating the result of the post operation.</returns>
        [HttpPost]
        [SwaggerOperation("SendShipmentImages", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Document>> SendShipmentImages(Int32 employeeId, Int32 companyId, Int32 shipmentId) {
            JsonResult<List<Document>> result = new JsonResult<List<Document>>();
            List<Document> nDocResult;
            Document nDoc;
            MultipartMemoryStreamProvider provider;
            Stream stream;

            try {
                ShippingMobileService svc = new ShippingMobileService(this.AuthToken);
                nDocResult = new List<Document>();
                provider = new MultipartMemoryStreamProvider();
                // Wait blocks until the whole multipart body is buffered in memory, and an
                // exception raised here arrives wrapped in an AggregateException, so it lands in
                // the generic catch as Error rather than as Fail.
                base.Request.Content.ReadAsMultipartAsync(provider).Wait();

                // Each part is handled on its own, so an upload of three files creates three
                // documents and returns three entries in the same order.
                foreach (HttpContent file in provider.Contents) {
                    // Parts without a file name, such as plain form fields, are skipped; a part
                    // with no Content-Disposition header throws and ends the request as Error.
                    if (file.Headers.ContentDisposition.FileName != null) {
                        // The Content-Disposition file name usually arrives quoted, so the quotes
                        // are trimmed before it is stored as the document name.
                        string fileName = file.Headers.ContentDisposition.FileName.Trim('\"');
                        stream = file.ReadAsStreamAsync().Result;
                        // The "ShpShipment" key is the same one GetShipmentImages passes to
                        // GetDocument, so images stored here are the ones it returns.
                        nDoc = svc.CreateDocument("ShpShipment", shipmentId, companyId, fileName, stream);

                        nDocResult.Add(nDoc);
                    }
                }

                // If an exception occurs part way through, documents created by earlier iterations
                // already exist, yet the client receives null data.
                result.status = JsonResult<List<Document>>.Status.Success.ToString();
                result.data = nDocResult;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException exp) {
                result.status = JsonResult<List<Document>>.Status.Fail.ToString();
                result.message = exp.Message;
                result.data = null;
            }
            catch (Exception exp) {
                Log.WriteLog(LogEventType.Error, "Send imges for employee " + employeeId.ToString() + " for company " + companyId.ToString() + " for shipment" + shipmentId.ToString() + exp.Message);
                result.status = JsonResult<List<Document>>.Status.Error.ToString();
                result.message = exp.Message;
                result.data = null;
            }

            return (result);
        }

        /// <summary>Gets the shipment document.</summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="companyId">The company id.</param>
        /// <param name="shipmentId">The shipment id.</param>
        /// <returns>An object indicating the result of the operation.</returns>
        [HttpGet]
        [SwaggerOperation("GetShipmentImages", Tags = new[] { "Shipping Service" })]
        public HttpResponseMessage GetShipmentImages(Int32 employeeId, Int32 companyId, Int32 shipmentId) {
            // Starts as 200 OK, so a shipment with no documents returns OK with no body rather
            // than an error.
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            MultipartFormDataContent form;
            List<Document> loadResult;

            try {
                ShippingMobileService svc = new ShippingMobileService(this.AuthToken);
                form = new MultipartFormDataContent(boundary);

                // Loads all documents of the shipment, including their bytes, in one call.
                loadResult = svc.GetDocument("ShpShipment", shipmentId, companyId);
                if (loadResult.Count > 0) {
                    foreach (Document doc in loadResult) {
                        ByteArrayContent dataContent = new ByteArrayContent(doc.DocumentBytes);
                        // Each document becomes one form part whose name is the document name and
                        // whose file name is the document id in text form.
                        form.Add(dataContent, doc.DocumentName, doc.DocumentId.ToString());
                    }

                    result.Content = form;
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    loadResult = null;
                    GC.Collect();
                }
            }
            catch (SpFeedbackMobileBusinessException exp) {
                // Business failures, like other failures, end as HTTP 500 with the message in the
                // reason phrase, because this action returns a raw response instead of a
                // JsonResult.
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                result.ReasonPhrase = exp.Message;
            }
            catch (Exception exp) {
                Log.WriteLog(LogEventType.Error, "Get imges for employee " + employeeId.ToString() + " for company " + companyId.ToString() + " for shipment" + shipmentId.ToString() + exp.Message);
                result = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                // Carriage returns and line feeds are replaced with spaces because an HTTP reason
                // phrase cannot contain line breaks.
                result.ReasonPhrase = exp.Message.Replace("\r", " ").Replace("\n", " ");
            }

            return (result);
        }

        /// <summary>Creates the carriage document.</summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="companyId">The company id.</param>
        /// <param name="carriageId">The carriage id.</param>
        /// <returns>An object indicating the result of the post operation.</returns>
        [HttpPost]
        [SwaggerOperation("SendCarriageImages", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Document>> SendCarriageImages(Int32 employeeId, Int32 companyId, Int32 carriageId) {
            JsonResult<List<Document>> result = new JsonResult<List<Document>>();
            List<Document> nDocResult;
            Document nDoc;
            MultipartMemoryStreamProvider provider;
            Stream stream;

            try {
                ShippingMobileService svc = new ShippingMobileService(this.AuthToken);
                nDocResult = new List<Document>();
                provider = new MultipartMemoryStreamProvider();
                // Same buffering as SendShipmentImages: the body is read fully into memory before
                // any document is created.
                base.Request.Content.ReadAsMultipartAsync(provider).Wait();

                foreach (HttpContent file in provider.Contents) {
                    if (file.Headers.ContentDisposition.FileName != null) {
                        string fileName = file.Headers.ContentDisposition.FileName.Trim('\"');
                        stream = file.ReadAsStreamAsync().Result;
                        // The "ShpCarriage" key files these documents under the carriage, kept
                        // apart from shipment images that use the same kind of id.
                        nDoc = svc.CreateDocument("ShpCarriage", carriageId, companyId, fileName, stream);

                        nDocResult.Add(nDoc);
                    }
                }

                // An upload with no file parts still succeeds, returning an empty list.
                result.status = JsonResult<List<Document>>.Status.Success.ToString();
                result.data = nDocResult;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException exp) {
                result.status = JsonResult<List<Document>>.Status.Fail.ToString();
                result.message = exp.Message;
                result.data = null;
            }
            catch (Exception exp) {
                // Upload failures are logged with employee, company and carriage ids before the
                // Error result is built.
                Log.WriteLog(LogEventType.Error, "Send imges for employee " + employeeId.ToString() + " for company " + companyId.ToString() + " for carriageId" + carriageId.ToString() + exp.Message);
                result.status = JsonResult<List<Document>>.Status.Error.ToString();
                result.message = exp.Message;
                result.data = null;
            }

            return (result);
        }
    }
}
