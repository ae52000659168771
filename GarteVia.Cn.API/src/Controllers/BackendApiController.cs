/*
 * Shared base for backend controllers. It gives derived controllers helpers that turn exceptions
 * into logged error responses, build delete and no-content results, decode base64 tokens, and read
 * multipart/form-data bodies into a file stream and an optional deserialized DTO. It can also
 * broadcast a message to every SignalR hub client. The hub context is resolved on the first
 * broadcast and kept in a field for the rest of the controller instance's life. The multipart
 * helpers block on async reads, so the whole request body is buffered in memory before any part is
 * inspected.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json;
using GarteVia.Cn.API.Filters;
using GarteVia.Cn.API.Helper;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Exceptions;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace GarteVia.Cn.API.Controllers
{
    [DateFilter]
    [AddCustomHeaderFilter]
    public class BackendApiController : ApiController
    {
        #region- - -  Member Variables  - - -
        /// <summary>
        /// Stays null until SendSignalRMessage first runs, then holds the resolved hub context for
        /// later calls.
        /// </summary>
        private IHubContext signalRContext;
        #endregion

        #region- - -  Construction/Destruction  - - -
        #endregion

        #region- - -  Service Calls  - - -
        #endregion

        #region- - -  Eventhandlers  - - -
        #endregion

        #region- - -  Nested Classes  - - -
        /// <summary>
        /// Result of GetMultipartRequestContent; a member keeps its default (null) when its part
        /// was not requested or not found.
        /// </summary>
        protected internal class MultipartRequestContent<dtoType> where dtoType : IDto
        {
            public string FileName { get; set; }
            public Stream FileContent { get; set; }
            public dtoType Dto { get; set; }
        }
        #endregion

        #region- - -  Private Methods  - - -
        #endregion

        #region- - -  Event Handling Methods  - - -
        #endregion

        #region- - -  Public / Internal / Protected Methods  - - -
        /// <summary>
        /// The response status comes from the mapper's error response; the statusCode argument only
        /// reaches the mapper and is not used directly.
        /// </summary>
        protected internal IHttpActionResult ExceptionContent(Exception ex, HttpStatusCode statusCode = HttpStatusCode.InternalServerError)
        {
            var errorResponse = ExceptionMapper.ToErrorResponse(ex, statusCode);
            HttpStatusCode statusCodeOut = errorResponse.StatusCode;
            // A NotValid token status adds a warning line on top of the exception logging below.
            if ((ex is TokenException tokenEx) && (tokenEx.TokenStatus == TokenStatus.NotValid))
            {
                Log.WriteLog(LogEventType.Warning, $"No access token, token authorization required.");
            }
            // Token exceptions other than TokenStatusNotFoundException are always logged here.
            // Every other exception is logged unless it is a LogicException with
            // ErrorCode.Forbidden, which is returned without a log entry.
            if ((ex is TokenException) && !(ex is TokenStatusNotFoundException))
            {
                Log.WriteLog(ex);
            }
            else if (!((ex is LogicException lEx) && (lEx.ErrorCode == ErrorCode.Forbidden)))
            {
                Log.WriteLog(ex);
            }
            return Content(statusCodeOut, errorResponse);
        }

        /// <summary>
        /// The argument is the number of deleted items: 0 or less gives 404 with body "NotFound",
        /// and 1 or more gives 200 with body "OK".
        /// </summary>
        protected internal IHttpActionResult DeleteResult(int deleted)
        {
            if (deleted > 0)
                return DeleteOk();
            else
                return DeleteNotFound();
        }

        protected internal IHttpActionResult DeleteOk()
        {
            return Ok(HttpStatusCode.OK.ToString());
        }

        protected internal IHttpActionResult DeleteNotFound()
        {
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        protected internal IHttpActionResult NoContent()
        {
            return StatusCode(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Null, empty or whitespace input returns null instead of throwing; any other string must
        /// be valid base64, or Convert.FromBase64String throws a FormatException.
        /// </summary>
        protected internal byte[] TokenFromString(string token)
        {
            byte[] tokenArray = null;
            if (!string.IsNullOrWhiteSpace(token))
                tokenArray = Convert.FromBase64String(token);

            return tokenArray;
        }

        protected internal (string FileName, Stream FileContent) GetFileFromRequestContent()
        {
            Stream fileContent = null;
            MultipartMemoryStreamProvider multipartContent = null;
            string fileName = null;

            // Non-multipart bodies are rejected with InvalidPost before anything is read.
            if (!Request.Content.IsMimeMultipartContent())
                throw new LogicException(ErrorCode.InvalidPost, "Unsupported media type. Required MIME type is 'multipart/form-data'");

            multipartContent = new MultipartMemoryStreamProvider();
            // Wait blocks until every part of the body has been buffered into the in-memory
            // provider.
            Request.Content.ReadAsMultipartAsync(multipartContent).Wait();

            foreach (HttpContent item in multipartContent.Contents)
            {
                // The header value is usually quoted, so "a.txt" becomes a.txt; parts without a
                // file name yield null and are passed over.
                fileName = item.Headers.ContentDisposition.FileName?.Replace("\"", "");
                if (fileName != null)
                {
                    fileContent = item.ReadAsStreamAsync().Result;
                    // The first part carrying a file name decides the outcome: non-empty content
                    // ends the loop, and empty content throws without trying later parts. If no
                    // part has a file name, both tuple values are null.
                    if (fileContent.Length > 0)
                        break;
                    else
                        throw new LogicException(ErrorCode.InvalidPost, "No file was uploaded");
                }
            }
            return (fileName, fileContent);
        }

        protected internal MultipartRequestContent<dtoType> GetMultipartRequestContent<dtoType>(bool hasFile, bool hasDto) where dtoType : IDto, new()
        {
            string dtoContentString = null;
            MultipartRequestContent<dtoType> dtoWithFile = new MultipartRequestContent<dtoType>();
            MultipartMemoryStreamProvider multipartContent;

            if (!Request.Content.IsMimeMultipartContent())
                throw new LogicException(ErrorCode.InvalidPost, "Unsupported media type. Required MIME type is 'multipart/form-data'");
            multipartContent = new MultipartMemoryStreamProvider();
            Request.Content.ReadAsMultipartAsync(multipartContent).Wait();

            foreach (HttpContent item in multipartContent.Contents)
            {
                if (hasFile)
                {
                    // Parts are matched by their disposition name (quotes stripped) against the
                    // parameter names that FileUploadOperationFilter publishes.
                    if (item.Headers.ContentDisposition.Name.Replace("\"", "") == FileUploadOperationFilter.FileToUploadParameterName)
                    {
                        dtoWithFile.FileName = item.Headers.ContentDisposition.FileName?.Replace("\"", "");
                        // A file part without a file name is skipped, and a later matching part
                        // may still fill it.
                        if (string.IsNullOrWhiteSpace(dtoWithFile.FileName))
                            continue;
                        dtoWithFile.FileContent = item.ReadAsStreamAsync().Result;
                        // The continue stops the same part from also being checked as the DTO. If
                        // several file parts match, the last non-empty one wins.
                        if (dtoWithFile.FileContent.Length > 0)
                            continue;
                        else
                            throw new LogicException(ErrorCode.InvalidPost, "No file to upload delivered");
                    }

                }
                if (hasDto)
                {
                    if (item.Headers.ContentDisposition.Name.Replace("\"", "") == FileUploadOperationFilter.DtoParameterName)
                    {
                        dtoContentString = item.ReadAsStringAsync().Result;
                        // A later DTO part replaces an earlier one. Invalid JSON surfaces as a
                        // Json.NET exception.
                        dtoWithFile.Dto = JsonConvert.DeserializeObject<dtoType>(dtoContentString);
                    }
                }
            }

            return dtoWithFile;
        }

        protected internal void SendSignalRMessage(string contributor, string message)
        {
            if (signalRContext == null)
            {
                signalRContext = GlobalHost.ConnectionManager.GetHubContext<SignalRBackendHub>();
            }
            // Calls the client-side method sendmessage on all connected clients, passing
            // contributor and message.
            signalRContext.Clients.All.sendmessage(contributor, message);
        }
        #endregion
    }
}
