/*
 * Exposes the backend's stock movement HTTP endpoints and hands each request to the injected
 * IStockMovementService: filtered listing, stock input and output, automatic, fix and manual auto
 * stock outputs, PMP lookup, project and barcode lookups, internal movements and deletion. Each
 * action writes a Debug log entry with the caller's Subject and Role from the injected
 * IContributor, calls one service method and turns its result into an HTTP response. The barcode
 * lookup writes that entry only after checking that its body is present. The save, auto-output and
 * delete actions catch any service exception and answer through the base class's ExceptionContent
 * with status 500. The lookup actions catch nothing and answer 404 with an ErrorCode name when the
 * service gives back null.
 */
#region

using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Web.Http;
using GarteVia.API.Filters;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Exceptions;
using ZalneBex.Feedback;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;

#endregion

namespace GarteVia.API.Controllers.Stock {
    /// <summary>
    /// Every route below is appended to this prefix, so the stock input action answers at
    /// api/sp/backend/stock/input and the delete action at api/sp/backend/stock/stockmovement.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class StockMovementController : BackendApiController {
        #region fields

        /// <summary>
        /// Caller identity; its Subject and Role go into every log entry written by the actions
        /// below.
        /// </summary>
        private readonly IContributor contributor;
        private readonly IDbParams dbParams;

        /// <summary>
        /// All business work is delegated here; the controller only logs, converts collections,
        /// catches exceptions and chooses the status code.
        /// </summary>
        private readonly IStockMovementService stockMovementService;

        #endregion

        #region constructors

        /// <summary>
        /// All three dependencies come from the container and are stored without null checks, so a
        /// missing registration surfaces only when an action dereferences the field.
        /// </summary>
        public StockMovementController
            (IDbParams dbParams, IContributor contributor, IStockMovementService stockMovementService) 
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.stockMovementService = stockMovementService;
        }

        #endregion

        #region requests

        /// <summary>
        /// PATCH is used so the filter can travel in the request body. On read actions like this
        /// one the ContributorAuthorize attribute sets its first flag, save actions set the second
        /// and the delete action sets the fourth.
        /// </summary>
        [Route("stockmovements")] [HttpPatch] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockMovements, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockMovementDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockMovements(
            [FromBody] StockMovementFilterDto stockMovementFilterDto    
        ){
            // Every filter field is read here before the service is called, so the body must be
            // present for the request to reach the service.
            Log.WriteLog
            (ValvoNia.Base.Enums.LogEventType.Debug, 
                $"CompanyID: {stockMovementFilterDto.CompanyId},\n" +
                $"StartDate: {stockMovementFilterDto.StartDate},\n" +
                $"EndDate: {stockMovementFilterDto.EndDate},\n" +
                $"ProfileCategory: {stockMovementFilterDto.ProfileCategory},\n" +
                $"ProfileId: {stockMovementFilterDto.ProfileId},\n" +
                $"MaterialId: {stockMovementFilterDto.MaterialId},\n" +
                $"TreatmentId: {stockMovementFilterDto.TreatmentId},\n" +
                $"StorageId: {stockMovementFilterDto.StorageId},\n" +
                $"LocationId: {stockMovementFilterDto.LocationId},\n" +
                $"TrackingName: {stockMovementFilterDto.TrackingName},\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role}", GetType().Name);

            List<IStockMovementDto> stockMovementsResult = null;
            var internalStockMovementDtoList = stockMovementService.GetStockMovements(stockMovementFilterDto);
            // ToList materializes the service's sequence once, so the Count check and the response
            // body use the same items; the null-conditional keeps a null sequence as null.
            stockMovementsResult = internalStockMovementDtoList?.ToList();
            if (stockMovementsResult != null && stockMovementsResult.Count > 0)
                return Ok(stockMovementsResult);
            // A null result and an empty list both answer 404 with NotFound, so
            // callers cannot tell "no movements match the filter" from a failed read.
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// The transactionToken parameter binds from the query string when given and defaults to
        /// null.
        /// </summary>
        [Route("input")] [HttpPost] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockInput, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockMovementDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveStockInput([FromBody] StockMovementDto stockInput, string transactionToken = null) 
        {
            
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Request for new Stock Input receveid\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);

            List<IStockMovementDto> saveResponse = null;
            
            try
            {
                // Whatever list the service gives back is returned as is; there is no null or
                // empty check, so a null list is still answered with 200.
                saveResponse = stockMovementService.SaveStockInput(stockInput);
            } 
            catch (Exception ex)
            {
                // ExceptionContent is a base-class helper; 500 is the status handed to it for any
                // exception type.
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            
            return Ok(saveResponse);
        }

        [Route("output")] [HttpPost] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockOutput, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockMovementDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveStockOutput([FromBody] StockMovementDto stockOutput) 
        {
            
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Request for new Stock Output receveid\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);

            List<IStockMovementDto> saveResponse = null;
            
            try
            {
                // Same flow as SaveStockInput: a thrown exception ends in ExceptionContent with
                // 500, and any returned list, null included, is answered with 200.
                saveResponse = stockMovementService.SaveStockOutput(stockOutput); 
            } 
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            
            return Ok(saveResponse);
        }
        
        /// <summary>
        /// Access here is limited by role on the standard Authorize attribute alone; no
        /// ContributorAuthorize check is applied to this action.
        /// </summary>
        [Route("autooutput")] [HttpPost] [Authorize(Roles = "teldarias")]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(AutoStockOutputResponseDto))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult RunAutoStockOutput(int companyId = -1) 
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Auto Stock Output Companies:  {companyId}\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            IAutoStockOutputResponseDto autoStockOutputResponse = null;
            try
            {
                // The response object carries both the Results and an ErrorCode, and the checks
                // below use both to pick the status.
                autoStockOutputResponse = stockMovementService.RunAutoStockOutput(companyId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            if (autoStockOutputResponse != null)
            {
                // A response with no Results is a failure: the service's own ErrorCode is returned
                // when it set one, otherwise the generic ImpossibleToCreateStockOutput code.
                if (autoStockOutputResponse.Results == null)
                {
                    // Example: Results null and ErrorCode None gives a 404 whose body is
                    // "ImpossibleToCreateStockOutput"; with any other ErrorCode, that code's name
                    // is sent instead.
                    var stringErrorCode = ErrorCode.ImpossibleToCreateStockOutput; 
                    if (autoStockOutputResponse.ErrorCode != ErrorCode.None)
                        stringErrorCode = autoStockOutputResponse.ErrorCode;
                    return Content(HttpStatusCode.NotFound, stringErrorCode.ToString());
                }
                // Results that are present, even with no items, count as success, and the whole
                // response object including its ErrorCode is sent with 200.
                return Ok(autoStockOutputResponse);
            }

            // A null response from the service is a separate case from a response without Results
            // and answers with NotFound instead.
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        
        [Route("autooutput/fix")] [HttpPost] [Authorize] 
        [ContributorAuthorize(ModuleFunctionKeys.AutoStockOutputs, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<AutoStockOutputResultDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult FixAutoStockOutput(List<FeedbackBarStockDto> feedbackBarStockList) 
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                "Fix and rerun auto stock request"               + 
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            List<IAutoStockOutputResultDto> autoStockOutputResponseList = null;

            try
            {
                // ToList<IFeedbackBarStockDto>() copies the concrete DTOs into a new list typed by
                // the service's interface; a missing body stays null through the null-conditional
                // and is passed to the service as null.
                autoStockOutputResponseList = stockMovementService
                    .FixAutoStockOutput(feedbackBarStockList?.ToList<IFeedbackBarStockDto>()); 
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            
            // Only a null list is treated as failure here; an empty list returns 200 with an empty
            // array.
            if (autoStockOutputResponseList == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.ImpossibleToCreateStockOutput.ToString());
            
            return Ok(autoStockOutputResponseList);
        }
        
        /// <summary>
        /// Same contract as the fix endpoint, but routed to the service's manual run: the list is
        /// converted the same way, exceptions give 500 and a null result gives 404 with
        /// ImpossibleToCreateStockOutput.
        /// </summary>
        [Route("autooutput/manual")] [HttpPost] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.AutoStockOutputs, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<AutoStockOutputResultDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult RunManualAutoStockOutput(List<FeedbackBarStockDto> feedbackBarStockList) 
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                "Manual auto stock output request"               + 
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            List<IAutoStockOutputResultDto> autoStockOutputResponseList = null;

            try
            {
                autoStockOutputResponseList = stockMovementService
                    .RunManualAutoStockOutput(feedbackBarStockList?.ToList<IFeedbackBarStockDto>()); 
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            
            if (autoStockOutputResponseList == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.ImpossibleToCreateStockOutput.ToString());
            
            return Ok(autoStockOutputResponseList);
        }

        /// <summary>
        /// PATCH again carries a list of movements in the body; the service receives them typed as
        /// IStockMovementDto.
        /// </summary>
        [Route("pmp")] [HttpPatch] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockMovements, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<StockMovementDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPMP([FromBody] List<StockMovementDto> stockMovementList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Get PMP request received\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            // This call sits outside any try block, so a service exception is left to Web API's
            // own exception handling rather than ExceptionContent.
            var stockMovementWithPMP =  stockMovementService.GetPMP(
                stockMovementList?.ToList<IStockMovementDto>());

            // Only null means not found; an empty list is answered with 200.
            if (stockMovementWithPMP != null )
                return Ok(stockMovementWithPMP);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("projects")] [HttpGet] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockMovements, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<StockMovementProjectDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockMovementProjects(int idStockMovement)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Get PMP request received\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            // As with PMP, exceptions are not caught here and only a null list produces the 404.
            var stockMovementProjectList =  stockMovementService.GetStockMovementProjects(idStockMovement);

            if (stockMovementProjectList != null )
                return Ok(stockMovementProjectList);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("internal")] [HttpPost] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockMovements, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(bool))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveInternalMovements([FromBody] List<StockInternalMovementDto> internalMovements)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Save internal movements request received\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);

            // Starts false, but is only read after a successful call, since the catch block
            // returns early.
            var saveResult = false;

            try
            {
                saveResult = stockMovementService.SaveInternalMovements
                    (internalMovements?.ToList<IStockInternalMovementDto>());     
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            
            // The service's boolean is sent with 200 whether it is true or false, so callers must
            // read the body to know the outcome.
            return Ok(saveResult);
        }

        /// <summary>
        /// Only the standard Authorize attribute guards this lookup; no ContributorAuthorize check
        /// is applied.
        /// </summary>
        [Route("stockmovement/barcode")] [HttpPatch] [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(TrackingBarcodeInfoDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockMovementBarcodeInfos
            ([FromBody] StockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            // Rejecting a missing body with 400 here comes first because the log entry below reads
            // its StockMovementId and TrackingNumber.
            if (stockMovementBarcodeArgs == null)
                return BadRequest();
            
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"StockMovementId: {stockMovementBarcodeArgs.StockMovementId}|" +
                $"TrackingNumber: {stockMovementBarcodeArgs.TrackingNumber}\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            
            // Exceptions are not caught here; a null result is the only not-found case.
            var stockMovementBarcodeInfos =  stockMovementService.GetTrackingBarcodeInfos
                (stockMovementBarcodeArgs);

            if (stockMovementBarcodeInfos == null )
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            return Ok(stockMovementBarcodeInfos);
        }

        [Route("stockmovement")] [HttpDelete] [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockMovements, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteStockMovementByIds(int companyId, [FromBody] List<int> stockMovementIds) 
        {
            // Holds the service's integer result, which DeleteResult later turns into a response.
            var result = 0;
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, 
                $"Delete Stock Movements request received\n" +
                $"Provider Key/ID: {contributor.Subject},\n" +
                $"Provider Role: {contributor.Role},\n", GetType().Name);
            try
            {
                // ToHashSet collapses duplicate ids before the service sees them, so a body of 5,
                // 5, 7 reaches the service as the set 5 and 7; a missing body stays null.
                result = stockMovementService.DeleteStockMovementsByIds
                    (companyId, stockMovementIds?.ToHashSet<int>());   
            } 
            catch (Exception exception)
            {
                // This entry records only that an exception happened; its details reach the caller
                // through ExceptionContent.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error,"Delete failed because of exception");
                return ExceptionContent(exception, HttpStatusCode.InternalServerError);
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"Delete successful - Result {result}");
            // DeleteResult is a base-class helper that maps the integer the service returned to an
            // HTTP response.
            return DeleteResult(result);
        }
        
        #endregion
    }
}
