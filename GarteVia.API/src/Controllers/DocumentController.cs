/*
 * Exposes document-management HTTP endpoints for uploading, downloading, listing, reading,
 * creating, updating and deleting documents. Each action logs the caller's subject and role, does
 * at most a basic input check, and then hands the work to the injected document service. Results
 * are turned into HTTP responses: a normal result gives 200. A null result, or an empty list from
 * the origin lookup, gives 404 with the NotFound error code as text. Actions that catch exceptions
 * report them as 500 through the inherited ExceptionContent helper. Upload and download move file
 * bytes as streams, and every other action exchanges DTO lists in the request body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Services.Documents;
using ZalneBex;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// Each action route is appended to this prefix, so the upload action answers at
    /// "api/sp/backend/edm/upload".
    /// </summary>
    [RoutePrefix("api/sp/backend/edm")]
    public class DocumentController : BackendApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Read only for its Subject and Role, which appear in the log lines of every action.
        /// </summary>
        private IContributor contributor;
        /// <summary>
        /// Every action delegates its actual document work to this service.
        /// </summary>
        private IDocumentService documentService;

        //  <editor-fold defaultstate="collapsed" desc="Constructor">

        public DocumentController(IDbParams dbParams, IContributor contributor, IDocumentService documentService)
        {
            // All three dependencies come from the caller and are kept for the controller's
            // lifetime.
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.documentService = documentService;
        }

        //  </editor-fold>
        //  <editor-fold defaultstate="collapsed" desc="Controller Route Methods">

        [Route("upload")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DocumentDto))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        [HttpPost]
        [Authorize]
        public IHttpActionResult UploadDocument(int documentId, string transactionToken = null)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController '{contributor.Subject}' ist im Role '{contributor.Role}'", GetType().Name);

            // Non-positive ids are rejected with 400 before the request body is read or the
            // service is called.
            if (documentId <= 0) return BadRequest();

            try
            {
                // The helper returns a tuple and only its second item, the content stream, is
                // used. Reading happens inside the try, so a failure to read the body ends as a
                // 500 response.
                System.IO.Stream file = GetFileFromRequestContent().Item2;

                // The optional token string is converted by TokenFromString before it reaches the
                // service, including when it is left at its null default.
                IDocumentDto result = documentService.SaveDocumentContent(documentId, file, TokenFromString(transactionToken));

                return Ok(result);
            }
            catch (AggregateException e)
            {
                // An AggregateException is unwrapped to its InnerException so the 500 response
                // reports the underlying error rather than the wrapper. When there is no inner
                // exception, the aggregate itself is reported.
                return (e.InnerException != null) ? ExceptionContent(e.InnerException, HttpStatusCode.InternalServerError) : ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        [Route("download")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DocumentDownloadResult))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [HttpGet]
        [Authorize]
        public IHttpActionResult DownloadDocument(int documentId)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController '{contributor.Subject}' ist im Role '{contributor.Role}'", GetType().Name);

            // Same guard as upload: an id of 0 or below returns 400 without touching the service.
            if (documentId <= 0) return BadRequest();

            try
            {
                string fileName = null;
                // The service fills fileName through the out parameter alongside the returned
                // bytes.
                byte[] fileContent = documentService.GetDocumentContent(documentId, out fileName);

                // The byte array is wrapped in a MemoryStream so DocumentDownloadResult can build
                // the response from the stream, the current Request and the file name.
                return new DocumentDownloadResult(new System.IO.MemoryStream(fileContent), Request, fileName);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// This read operation uses PATCH so that the list of origin links can travel in the
        /// request body.
        /// </summary>
        [Route("docs")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DocumentDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [HttpPatch]
        [Authorize]
        public IHttpActionResult GetDocuments(int companyId, [FromBody] List<DocLinkDto> origins)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController GetDocuments: '{companyId}' from '{contributor.Subject}' with Role '{contributor.Role}'", GetType().Name);

            List<IDocumentDto> documents = null;

            // A missing body is passed on as null rather than an empty list; otherwise the DTOs
            // are converted to their interface type.
            documents = documentService.GetDocumentsByOrigins(companyId, origins != null ? origins.ToList<IDocLinkDto>() : null);

            // Null and empty results are treated alike, so zero matching documents yields 404
            // rather than 200 with an empty array.
            if (documents != null && documents.Count > 0)
                return Ok(documents);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("doc")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [HttpGet]
        [Authorize]
        public IHttpActionResult GetDocument(int documentId)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController GetDocument: '{documentId}' from '{contributor.Subject}' with Role '{contributor.Role}'", GetType().Name);

            // Unlike upload and download, the id is not range-checked here, and only a null from
            // the service turns into 404.
            IDocumentDto document = documentService.GetDocument(documentId);

            if (document == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(document);
        }

        [Route("create")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DocumentDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [HttpPost]
        [Authorize]
        public IHttpActionResult CreateDocuments([FromBody] List<DocumentDto> documents)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController 'CreateDocuments' from '{contributor.Subject}' with Role '{contributor.Role}'", GetType().Name);

            List<IDocumentDto> documentsCreated = null;
            try
            {
                // The conversion sits inside the try, so a missing body (a null list) throws there
                // and is answered with 500.
                documentsCreated = documentService.CreateDocuments(documents.ToList<IDocumentDto>());
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // Only a null result gives 404; an empty list from the service is still returned with
            // 200.
            if (documentsCreated == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(documentsCreated);
        }

        [Route("update")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DocumentDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [HttpPut]
        [Authorize]
        public IHttpActionResult UpdateDocuments([FromBody] List<DocumentDto> documents)
        {
            Log.WriteLog(LogEventType.Information, $"DocumentController 'UpdateDocuments' from '{contributor.Subject}' with Role '{contributor.Role}'", GetType().Name);

            List<IDocumentDto> documentsUpdated = null;
            try
            {
                // Same flow as creation: a conversion or service failure becomes 500, and the
                // updated documents are returned on success.
                documentsUpdated = documentService.UpdateDocuments(documents.ToList<IDocumentDto>());
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // As with creation, only null maps to 404.
            if (documentsUpdated == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(documentsUpdated);
        }

        [Route("delete")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [HttpDelete]
        [Authorize]
        public IHttpActionResult DeleteDocuments([FromBody] List<DeleteDocumentInfoDto> deleteDocumentInfos)
        {
            int documentCount = 0;

            // The log line joins the document numbers being deleted, for example "A1, A2".
            Log.WriteLog(LogEventType.Information, $"DocumentController 'DeleteDocuments': '{string.Join(", ", deleteDocumentInfos.Select(inf => inf.DocumentNumber))}' from '{contributor.Subject}' with Role '{contributor.Role}", GetType().Name)
                ;

            try
            {
                // The service returns how many documents it deleted, and that count is what the
                // response carries.
                documentCount = documentService.DeleteDocuments(deleteDocumentInfos.ToList<IDeleteDocumentInfoDto>());
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Warning, $"DeleteDocuments throw exception");
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            Log.WriteLog(LogEventType.Warning, $"DeleteDocuments return ok");
            // The inherited DeleteResult helper builds the response from the deleted-document
            // count.
            return DeleteResult(documentCount);
        }
        //  </editor-fold>
    }
}
