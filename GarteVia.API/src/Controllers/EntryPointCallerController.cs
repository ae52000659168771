/*
 * Exposes one authorized POST endpoint that runs an outbound HTTP GET or POST described by the
 * request body and returns the outcome. The request is cloned into a result. The service then
 * creates a base-data record, builds an entry-point caller from that record's id, performs the
 * call and reports its latest exception and status code. Whichever ids were obtained are released
 * in a finally block. Apart from a null body, every outcome is returned with HTTP 200 and the real
 * status placed inside the result.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.EntryPointCaller;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.API.Controllers
{
    [RoutePrefix("api/sp/backend/EntryPointCaller")]
    public class EntryPointCallerController : ApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBaseInfoService baseInfoService;
        private IEntryPointCallerService entryPointCallerService;

        //  <editor-fold defaultstate="collapsed" desc="Constructor">

        public EntryPointCallerController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseInfoService, IEntryPointCallerService entryPointCallerService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseInfoService;
            this.entryPointCallerService = entryPointCallerService;
        }

        //  </editor-fold>
        //  <editor-fold defaultstate="collapsed" desc="Controller Route Methods">

        [Route("execwebapicall")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(EntryPointCallerResultDataDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, Type = typeof(string))]
        [HttpPost]
        [Authorize]
        public IHttpActionResult ExecWebApiCall([FromBody] EntryPointCallerResultDataDto callParam)
        {
            // Logging happens before validation, so rejected calls are recorded too.
            Log.WriteLog(LogEventType.Information, $"EntryPointCallerController 'ExecWebApiCall' from '{contributor.Subject}' with Role '{contributor.Role}'", GetType().Name);

            if (callParam == null)
            {
                // This is the only path that answers with a non-200 status; its body is an empty
                // EntryPointCallerResultData rather than the DTO.
                return Content(HttpStatusCode.BadRequest, new EntryPointCallerResultData());
            }

            // Zero means "not created"; the finally block relies on this to decide what to
            // dispose.
            int dataId = 0;
            int ePCallerId = 0;

            // Clearing RawData and Exception ensures only values produced by this call appear
            // there, while the other request fields are echoed back.
            EntryPointCallerResultDataDto finalResult = callParam.Clone() as EntryPointCallerResultDataDto;
            finalResult.Response.RawData = null;
            finalResult.Exception = null;

            try
            {
                dataId = entryPointCallerService.CreateBaseData(callParam.PcName, callParam.PcPort, callParam.UrlName, callParam.UseHttps, callParam.UserName, callParam.Pwd);

                // A non-positive id is treated as a failed precondition and reported as 412.
                if (dataId > 0)
                {
                    ePCallerId = entryPointCallerService.CreateEntryPointCaller(dataId, callParam.IgnoreUriInValidation, callParam.AuthMethod);

                    if (ePCallerId > 0)
                    {
                        if (callParam.CallType == CallType.Get)
                        {
                            // The response is stored using the media type supplied in the
                            // request's Response section.
                            finalResult.Response.SetCData(entryPointCallerService.HttpGet(ePCallerId, callParam.AdditionalParameter), finalResult.Response.MediaType);
                        }
                        else
                        {
                            // POST forwards the FromBodyParameter content with its own media type.
                            finalResult.Response.SetCData(entryPointCallerService.HttpPost(ePCallerId, callParam.AdditionalParameter, callParam.FromBodyParameter.GetCData(), callParam.FromBodyParameter.MediaType), finalResult.Response.MediaType);
                        }
                    }
                    else
                    {
                        // Returned with HTTP 200; the finally block still releases dataId.
                        finalResult.ResponseStatus = 412;
                        finalResult.Exception = HttpStatusCode.PreconditionFailed.ToString();
                        return Ok(finalResult);
                    }

                    // Read from the service after the call, so these reflect the most recent
                    // request.
                    finalResult.Exception = entryPointCallerService.GetLatestException();
                    finalResult.ResponseStatus = entryPointCallerService.GetLastStatusCode();
                }
                else
                {
                    finalResult.ResponseStatus = 412;
                    finalResult.Exception = HttpStatusCode.PreconditionFailed.ToString();
                    return Ok(finalResult);
                }
            }
            catch (Exception exp)
            {
                // Any thrown exception becomes status 500 in the result, still sent with HTTP 200.
                finalResult.ResponseStatus = 500;
                finalResult.Exception = exp.Message;
                return Ok(finalResult);
            }
            finally
            {
                // The caller is released before the base data it was built from.
                if (ePCallerId != 0) entryPointCallerService.DisposeEntryPointCaller(ePCallerId);
                if (dataId != 0) entryPointCallerService.DisposeBaseData(dataId);
            }

            return Ok(finalResult);
        }
        //  </editor-fold>
    }
}
