using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using GarteVia.API.Filters;
using GarteVia.API.Helper;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Exceptions;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace GarteVia.API.Controllers
{
    [AddCustomHeaderFilter]
    [DateFilter]
    public class BackendApiController : ApiController
    {
        IHubContext signalRContext = null;

        /// <summary>
        /// Handling of all exceptions throwns by processes (usually by SP Sales)
        /// Structure corresponding error responses and creating Logentries
        /// Structure JSON Response and Status Code for delivering to UI User Interface
        /// </summary>
        /// <param name="ex">Exception thrown by process</param>
        /// <param name="statusCode">The Status Code of the Exception</param>
        /// <returns></returns>
        protected internal IHttpActionResult ExceptionContent(
            Exception ex,
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError)
        {

            // The status code comes from the mapper, given the caller's status code.
            var errorResponse =
                ExceptionMapper.ToErrorResponse(ex, statusCode);

            // Check if exception thrown by SpLogic and save Exception to logEntry 
            switch (ex)
            {
                // Conflicts (the logic exceptions the mapper answers with 409) are logged in full,
                // since they do not go through the critical-level check below.
                case LogicException c when errorResponse.StatusCode == HttpStatusCode.Conflict:
                    Log.WriteLog(ex);
                    break;
                // Logic exceptions that are not critical are only mapped and returned, with no log
                // entry.
                case LogicException e:
                    // If Criticallevel of exception is set then also write exception to SPControl-Log and trigger notification to dev-team
                    if (e.IsCritical)
                    {
                        // The critical entry records only the API version, not the exception
                        // itself.
                        Log.WriteLog(LogEventType.Error, "Sales-Version: " + AppVersion.ApiApplicationVersion, "", "");
                    }
                    break;
            }
            return Content(errorResponse.StatusCode, errorResponse);
        }

        /// <summary>
        /// Helper function to delete a specific Entity of a backend process and to return a 
        /// Json response (OK or Not Found) to indicate deletion status to calling client.
        /// </summary>
        /// <param name="deleted">Number of deleted records</param>
        /// <returns>Json response with Status Code.	
        /// (200 = OK, 404 = Not Found)</returns>
        protected internal IHttpActionResult DeleteResult(int deleted)
        {
            // Zero or a negative count both mean nothing was deleted and give 404.
            return deleted > 0 ? DeleteOk() : DeleteNotFound();
        }

        /// <summary>
        /// Helper function to return a "Deleted-Ok" response in context of 
        /// RESTfull Service Calls 
        /// </summary>
        /// <returns>Json Response</returns>
        protected internal IHttpActionResult DeleteOk()
        {
            // The body is the enum name "OK" as a JSON string, so clients get text rather than an
            // empty body.
            return Ok(HttpStatusCode.OK.ToString());
        }

        /// <summary>
        /// Helper function to return a "Delete Not Found" response in context of
        /// RESTfull Service Calls
        /// </summary>
        /// <returns>Json Response</returns>
        protected internal IHttpActionResult DeleteNotFound()
        {
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Helper function to return a NoContent Response (No content response) in context of
        /// RESTfull Service Calls
        /// </summary>
        /// <returns>Json Response</returns>
        protected internal IHttpActionResult NoContent()
        {
            return StatusCode(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Empty, null or whitespace tokens give null instead of an empty array; a non-empty token
        /// that is not Base64 throws FormatException.
        /// </summary>
        protected internal byte[] TokenFromString(string token)
        {
            byte[] refreshTokenBytes = null;

            if (!string.IsNullOrWhiteSpace(token))
            {
                refreshTokenBytes = Convert.FromBase64String(token);
            }

            return refreshTokenBytes;
        }

        protected internal (string, Stream) GetFileFromRequestContent()
        {
            #region Save file sent with http content
            // Checked before reading, so non-multipart posts fail fast with InvalidPost instead of
            // a parse error.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new LogicException(ErrorCode.InvalidPost, "Request enthält keine Filedaten.");
            }

            Stream fileToUpload = null;
            var provider = new MultipartMemoryStreamProvider();

            // Blocks on the async read; the whole body is buffered in memory by
            // MultipartMemoryStreamProvider.
            Request.Content.ReadAsMultipartAsync(provider).Wait();

            string fileName = null;

            foreach (var file in provider.Contents)
            {
                // Quotes are stripped because the Content-Disposition filename arrives quoted.
                fileName = file.Headers.ContentDisposition.FileName?.Replace("\"", "");
                if (fileName != null)
                {
                    fileToUpload = file.ReadAsStreamAsync().Result;

                    // Only the first part with a filename is taken; an empty one is rejected
                    // rather than skipped to a later part.
                    if (fileToUpload.Length == 0)
                        throw new LogicException(ErrorCode.InvalidPost, "Request enthält keine Filedaten.");
                    break;
                }
            }

            // If no part has a filename, both values come back null without an error.
            return (fileName, fileToUpload);

            #endregion
        }



        /// <summary>
        /// Reads the named file and DTO parts in one pass; parts with other names are ignored.
        /// </summary>
        protected internal MultipartRequestContent<dtoType> GetMultipartRequestContent<dtoType>(bool hasFile, bool hasDto)
            where dtoType : IDto, new()
        {
            #region Get file and/or data from request content
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new LogicException(ErrorCode.InvalidPost, "Request content mustn contain file data.");
            }

            var contentRequest = new MultipartRequestContent<dtoType>();

            var provider = new MultipartMemoryStreamProvider();

            Request.Content.ReadAsMultipartAsync(provider).Wait();

            using (var formData = provider.Contents.GetEnumerator())
            {
                while (formData.MoveNext())
                {
                    var content = formData.Current;

                    // Name is compared without quotes; a part lacking a Content-Disposition name
                    // would throw here.
                    if (hasFile && content.Headers.ContentDisposition.Name.Replace("\"", "") == FileUploadOperationFilter.FileToUploadParameterName)
                    {
                        contentRequest.FileName = content.Headers.ContentDisposition.FileName.Replace("\"", "");

                        // A file part with a blank filename is skipped and leaves FileContent
                        // unset, yet FileName keeps the blank value.
                        if (string.IsNullOrWhiteSpace(contentRequest.FileName))
                            continue;

                        contentRequest.FileContent = content.ReadAsStreamAsync().Result;

                        // A non-empty stream is accepted; only an empty file aborts the request.
                        if (contentRequest.FileContent.Length != 0)
                            continue;

                        throw new LogicException(ErrorCode.InvalidPost, "Request content must contain file data.");
                    }

                    // When several DTO parts are sent, the last one wins.
                    if (hasDto && content.Headers.ContentDisposition.Name.Replace("\"", "") == FileUploadOperationFilter.DtoParameterName)
                    {
                        var strDto = content.ReadAsStringAsync().Result;
                        contentRequest.Dto =
                           JsonConvert.DeserializeObject<dtoType>(strDto);
                    }
                }
            }

            return contentRequest;

            #endregion
        }

        /// <summary>
        /// Any member may stay null if its part was absent or the matching flag was false.
        /// </summary>
        protected internal class MultipartRequestContent<dtoType> where dtoType : IDto
        {                  
            public string FileName { get; set; }
            public Stream FileContent { get; set; }
            public dtoType Dto { get; set; }
        }
        protected internal void SendSignalRMessage(string contributor, string message)
        {
            // The hub context is fetched lazily once per controller instance, which Web API
            // creates per request.
            if (signalRContext is null)
            {
                signalRContext = GlobalHost.ConnectionManager.GetHubContext<SignalRBackendHub>();
            }

            // Broadcasts to every connected client, not only the contributor's connections.
            signalRContext.Clients.All.NewMessage(contributor, message);
        }
    }           
}
