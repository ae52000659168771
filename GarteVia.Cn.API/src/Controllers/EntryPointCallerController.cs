/*
 * Exposes an authorized POST endpoint that makes an outbound HTTP call for the client through
 * IEntryPointCallerService and returns the outcome in a copy of the request DTO. The service is
 * used in a fixed order. It creates base data from host, port, URL and credentials, then creates a
 * caller from that id and runs GET or POST. It then reads the latest exception and status code,
 * and finally disposes the caller and the base data. Apart from a null body, failures are reported
 * in the DTO's ResponseStatus and Exception fields, not as HTTP error codes.
 */
using System;
using System.Linq;
using System.Net;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Diag;
using Logic = Jalvavel.Logic;
using Log = ValvoNia.Base.Log;


namespace GarteVia.Cn.API.Controllers
{
    
    /// <summary>
    /// Works with EntryPointCaller API.
    /// </summary>
    [RoutePrefix(prefix:"api/sp/backend/EntryPointCaller")]
    public class EntryPointCallerController : ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBaseInfoService baseInfoService;
        private IEntryPointCallerService entryPointCallerService;
        public EntryPointCallerController(IDbParams dbParams, IContributor contributor,IBaseInfoService baseInfoService,IEntryPointCallerService entryPointCallerService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseInfoService;
            this.entryPointCallerService = entryPointCallerService;
        }


        /// <summary>
        /// Executes a web API call with the given parameters.
        /// </summary>
        /// <param name="callParam"> Parameters for the call.</param> 
        /// <returns>Result of the call, or error.</returns>
        [Route("execwebapicall")]
        [HttpPost]
        [Authorize]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.OK, type: typeof(ZalneBex.Base.EntryPointCallerResultDataDto))]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult ExecWebApiCall([FromBody] ZalneBex.Base.EntryPointCallerResultDataDto callParam)
        {

            // Declared outside the try, together with baseDataId, so the finally block can tell
            // which resources exist; zero means nothing was created.
            int entryPointCallerTestId = 0;
            Log.WriteLog(LogEventType.Info,$"Post request from subject {contributor.Subject} in role {contributor.Role} .", GetType().Name);
            if (callParam == null)
            {
                // A null body is the only case answered with HTTP 400, and its body is an empty
                // EntryPointCallerResultData, not the DTO type.
                return Content(HttpStatusCode.BadRequest,new EntryPointCallerResultData());
            }
            // The reply starts as a copy of the request so the client gets its own parameters
            // back; raw data and exception are then cleared so only this call's results fill them.
            var responseData=callParam.Clone() as ZalneBex.Base.EntryPointCallerResultDataDto;
            var baseDataId = 0;
            responseData.Response.RawData = null;
            responseData.Exception = null;
            
            try
            {
                
                baseDataId = entryPointCallerService.CreateBaseData(callParam.PcName, callParam.PcPort, callParam.UrlName, callParam.UseHttps, callParam.UserName, callParam.Pwd);
                // A positive id means the base data was created; any other value leads to status
                // 412 with the text PreconditionFailed in Exception.
                if (baseDataId > 0)
                {
                    entryPointCallerTestId = entryPointCallerService.CreateEntryPointCaller(baseDataId, callParam.IgnoreUriInValidation, callParam.AuthMethod);
                    if (entryPointCallerTestId > 0)
                    {
                        bool operationIsPost;
                        // Only CallType.Get issues a GET; every other call type is sent as a POST
                        // carrying FromBodyParameter's data and media type.
                        if (callParam.CallType == ZalneBex.Enums.EntryPointCaller.CallType.Get)
                        {
                            operationIsPost = false;
                        }
                        else
                        {
                            operationIsPost = true;
                        }
                        if (!operationIsPost)
                        {
                            // The returned payload is stored under the media type already on the
                            // copied Response, that is, the one the client sent.
                            responseData.Response.SetCData(entryPointCallerService.HttpGet(entryPointCallerTestId,callParam.AdditionalParameter),responseData.Response.MediaType);
                        }
                        else
                        {
                            responseData.Response.SetCData(entryPointCallerService.HttpPost(entryPointCallerTestId, callParam.AdditionalParameter,callParam.FromBodyParameter.GetCData(), callParam.FromBodyParameter.MediaType), responseData.Response.MediaType);
                        }
                        // Exception and status are read from the service after the call, so they
                        // must follow HttpGet or HttpPost to describe that call.
                        responseData.Exception = entryPointCallerService.GetLatestException();
                        responseData.ResponseStatus = entryPointCallerService.GetLastStatusCode();
                    }
                    else
                    {
                        responseData.ResponseStatus = 412;
                        responseData.Exception = $"{HttpStatusCode.PreconditionFailed}";
                    }
                }
                else
                {
                    responseData.ResponseStatus = 412;
                    responseData.Exception = $"{HttpStatusCode.PreconditionFailed}";
                }
            }
            catch (Exception e)
            {
                // A thrown error becomes status 500 with its message in the payload, but the HTTP
                // reply itself is still 200 OK.
                responseData.ResponseStatus = 500;
                responseData.Exception = e.Message;
                return Ok(responseData);
            }
            finally
            {
                // Runs on every path, including the return inside catch; the caller is disposed
                // before the base data it was built from.
                if (entryPointCallerTestId != 0)
                    entryPointCallerService.DisposeEntryPointCaller(entryPointCallerTestId);
                if (baseDataId != 0)
                    entryPointCallerService.DisposeBaseData(baseDataId);
            }

            return Ok(responseData);
        }


    }
}
