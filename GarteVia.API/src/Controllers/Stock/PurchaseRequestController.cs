/*
 * Exposes purchase requests and their detail lines over HTTP: each action logs the caller's
 * subject and role, hands its arguments to the injected purchase request service, and turns the
 * service result into an HTTP response. Read actions return 404 with the NotFound error code text
 * when the service gives null, and some also when it gives an empty set. Most write actions wrap
 * the service call in try/catch and send any exception through ExceptionContent as a 500. Each
 * action also carries ContributorAuthorize with read, create, modify and delete flags for the
 * PurchaseRequests module function, on top of Web API's Authorize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using System.Web.Http.Description;
using GarteVia.API.Filters;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Exceptions;
using ZalneBex.Stock;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Every Route below is relative to this prefix, so "purchaserequests" is served at
    /// api/sp/backend/stock/purchaserequests. ExceptionContent and DeleteResult are called here
    /// without being defined in this class.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class PurchaseRequestController : BackendApiController
    {
        private readonly IDbParams dbParams;
        /// <summary>
        /// Read here only for its Subject and Role, which go into every log line.
        /// </summary>
        private readonly IContributor contributor;
        /// <summary>
        /// Does all the lookup and persistence work; the controller only adapts parameters and maps
        /// results to status codes.
        /// </summary>
        private readonly IPurchaseRequestService purchaseRequestService;

        /// <summary>
        /// Stores the injected dependencies as given, with no checks of its own.
        /// </summary>
        public PurchaseRequestController(IDbParams dbParams, IContributor contributor, IPurchaseRequestService purchaseRequestService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.purchaseRequestService = purchaseRequestService;
        }

        /// <summary>
        /// List query: the filter defaults of -1 and 0 are passed to the service unchanged, so
        /// their meaning lies there. The expand mode defaults to All here, while the single-item
        /// reads default to None.
        /// </summary>
        [Route("purchaserequests")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<PurchaseRequestDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequests(int companyId = -1, int contractId = -1, int projectId = -1, int nestingId = -1, PurchaseRequestStatusFilter purchaseRequestStatusFilter = 0, PurchaseRequestProductionChangeFilter purchaseRequestProductionChangeFilter = 0, PurchaseRequestExpandMode purchaseRequestExpandMode = PurchaseRequestExpandMode.All, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = 0, ImportStatus importStatus = ImportStatus.All, StockArticleExpandMode stockArticleExpandMode = 0, ProductExpandMode productExpandMode = 0)
        {
            // The explicit object array feeds the params overload of string.Format. Only the id
            // filters, the status filter, subject and role are logged, not the expand modes or the
            // import status.
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.GetPurchaseRequests: companyId:[{0}] contractId:[{1}] projectId:[{2}] nestingId:[{3}] purchaseRequestStatusFilter:[{4}] subject:[{5}] role:[{6}]",
                new object[] { companyId, contractId, projectId, nestingId, purchaseRequestStatusFilter, contributor.Subject, contributor.Role }),
                GetType().Name);

            List<IPurchaseRequestDto> purchaseRequests = null;

            var purchaseRequestList = purchaseRequestService.GetPurchaseRequests(companyId, contractId, projectId, nestingId, purchaseRequestStatusFilter, purchaseRequestProductionChangeFilter, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, importStatus, stockArticleExpandMode, productExpandMode);
            // ToList enumerates the service result once so that Count can be read afterwards; a
            // null result stays null through the null-conditional.
            purchaseRequests = purchaseRequestList?.ToList();

            // A null result and an empty list are both answered with 404. For example, a status
            // filter that matches nothing returns NotFound, not a 200 with an empty array.
            if (purchaseRequests is not null && purchaseRequests.Count > 0)
            {
                return Ok(purchaseRequests);
            }

            // The body is the name of the ErrorCode.NotFound enum member as plain text.
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Shares the "purchaserequest" route with the POST and PUT actions; Web API tells them
        /// apart by HTTP verb.
        /// </summary>
        [Route("purchaserequest")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequest(int purchaseRequestId, PurchaseRequestExpandMode purchaseRequestExpandMode = PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = 0, ImportStatus detailImportStatus = ImportStatus.All, StockArticleExpandMode stockArticleExpandMode = 0, ProductExpandMode productExpandMode = 0)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.GetPurchaseRequest: purchaseRequestId:[{0}] subject:[{1}] role:[{2}]",
                purchaseRequestId, contributor.Subject, contributor.Role),
                GetType().Name);

            // There is no try/catch here, so an exception from the service leaves this action
            // unhandled and is left to the framework.
            var purchaseRequest = purchaseRequestService.GetPurchaseRequest(purchaseRequestId, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode);

            if (purchaseRequest is null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(purchaseRequest);
        }

        [Route("purchaserequestnumber")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequestByNumber(int companyId, string number, PurchaseRequestExpandMode purchaseRequestExpandMode = PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = 0, ImportStatus detailImportStatus = ImportStatus.All, StockArticleExpandMode stockArticleExpandMode = 0, ProductExpandMode productExpandMode = 0)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.GetPurchaseRequest: number:[" + number + "] subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            // Reuses the batch lookup, which is keyed by company id with a set of numbers per
            // company, by wrapping one pair. For companyId 5 and number "A1" the argument is {5:
            // {"A1"}}.
            var purchaseRequestList = purchaseRequestService.GetPurchaseRequestByNumbers(new Dictionary<int, HashSet<string>>() { { companyId, new HashSet<string>() { number } } }, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode);
            // Only the first match is returned; a null or empty result gives null and therefore
            // 404.
            var purchaseRequest = purchaseRequestList?.FirstOrDefault();

            if (purchaseRequest is null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(purchaseRequest);
        }

        /// <summary>
        /// Requires create rights only. The body is bound from JSON into a PurchaseRequestDto.
        /// </summary>
        [Route("purchaserequest")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: true, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult CreatePurchaseRequest([FromBody] PurchaseRequestDto purchaseRequestDto)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.CreatePurchaseRequest: subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            IPurchaseRequestDto purchaseRequest = null;

            try
            {
                // The literal false is passed through unchanged. Whatever the service throws is
                // reported as 500, whatever its type.
                purchaseRequest = purchaseRequestService.CreatePurchaseRequest(purchaseRequestDto, false);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // Whatever the service returns is sent with 200, null included.
            return Ok(purchaseRequest);
        }

        /// <summary>
        /// Demands both create and modify rights and passes the same false flag as
        /// CreatePurchaseRequest.
        /// </summary>
        [Route("purchaserequest/save")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: true, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SavePurchaseRequest([FromBody] PurchaseRequestDto purchaseRequestDto)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.SavePurchaseRequest: subject:[" + contributor.Subject + "] role:[" + contributor.Role +
                "]", GetType().Name);

            IPurchaseRequestDto purchaseRequest = null;

            try
            {
                purchaseRequest = purchaseRequestService.SavePurchaseRequest(purchaseRequestDto, false);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(purchaseRequest);
        }

        /// <summary>
        /// The parent id comes from the query string and the detail list from the body.
        /// </summary>
        [Route("purchaserequestdetails/save")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: true, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDetailDtoList))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SavePurchaseRequestDetails(int purchaseRequestId, [FromBody] PurchaseRequestDetailDtoList purchaseRequestDetails)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.SavePurchaseRequestDetails: subject:[" + contributor.Subject + "] role:[" + contributor.Role +
                "]", GetType().Name);

            // Stays null unless the service call completes, because any exception returns from the
            // catch first.
            IPurchaseRequestDetailDtoList purchaseRequestDetailDtoList = null;

            try
            {
                purchaseRequestDetailDtoList = purchaseRequestService.SavePurchaseRequestDetails(purchaseRequestId, purchaseRequestDetails);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(purchaseRequestDetailDtoList);
        }

        /// <summary>
        /// PUT on the shared "purchaserequest" route, with modify rights only.
        /// </summary>
        [Route("purchaserequest")]
        [HttpPut]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: false, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult UpdatePurchaseRequest([FromBody] PurchaseRequestDto purchaseRequest)
        {
            // Logs the body's Id before the service is called.
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.UpdatePurchaseRequest: id:[{0}] subject:[{1}] role:[{2}]",
                purchaseRequest.Id, contributor.Subject, contributor.Role),
                GetType().Name);

            IPurchaseRequestDto result = null;

            try
            {
                result = purchaseRequestService.UpdatePurchaseRequest(purchaseRequest, false);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// DELETE on the plural route, with the ids taken from the request body.
        /// </summary>
        [Route("purchaserequests")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: false, checkModify: false, checkDelete: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeletePurchaseRequestByIds([FromBody] List<int> purchaseRequestIds)
        {
            // Starts at zero and is replaced only when the service call returns normally.
            var deletedPurchaseRequestNumber = 0;
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.DeletePurchaseRequestByIds: subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            try
            {
                // ToHashSet collapses duplicate ids, so a body of [3, 3, 7] reaches the service as
                // {3, 7}. A missing body passes null.
                deletedPurchaseRequestNumber = purchaseRequestService.DeletePurchaseRequestByIds(purchaseRequestIds?.ToHashSet());
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // The deleted count is handed to DeleteResult, which builds the response; the Swagger
            // attributes declare 200 and 404 for this action.
            return DeleteResult(deletedPurchaseRequestNumber);
        }

        /// <summary>
        /// Asks the service for a number string for the given company and date, and returns it as
        /// is with 200.
        /// </summary>
        [Route("purchaserequest/autonum")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        internal IHttpActionResult GetPurchaseRequestAutoNumber(int companyId, DateTime purchaseRequestDate)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.GetPurchaseRequestAutoNumber: subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            string autoNumber = null;

            try
            {
                autoNumber = purchaseRequestService.GetPurchaseRequestAutoNumber(companyId, purchaseRequestDate);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(autoNumber);
        }

        /// <summary>
        /// Width defaults to 0 so callers can leave it out for articles that have no width.
        /// </summary>
        [Route("purchaserequestdetails/stockarticle")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDetailDtoList))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequestDetailListForStockArticle(int companyId, int stockArticleId, double length, double width = 0)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.GetPurchaseRequestDetailListForStockArticle: stockArticleId:[{0}] subject:[{1}] role:[{2}]",
                stockArticleId, contributor.Subject, contributor.Role),
                GetType().Name);

            // Only a positive width is forwarded. For example, width=0 or -1 reaches the service
            // as null, while width=2.5 reaches it as 2.5. Length is always passed unchanged.
            double? widthNullable = null;
            if (width > 0)
                widthNullable = width;

            var purchaseRequestDetail = purchaseRequestService.GetPurchaseRequestDetailListForStockArticle(companyId, stockArticleId, length, widthNullable);

            // Only null gives 404; an empty list from the service is returned with 200.
            if (purchaseRequestDetail is null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(purchaseRequestDetail);
        }

        /// <summary>
        /// Every parameter is optional, and, unlike the single-article lookup above, width is
        /// passed raw, so 0 reaches the service as 0, not null.
        /// </summary>
        [Route("purchaserequestdetails/stockarticles")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<PurchaseRequestsByStockArticleDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequestsByStockArticle(int companyId = -1, int stockArticleId = -1, double length = 0, double width = 0, int? functionalFamilyId = null, PurchaseRequestByStockArticleExpandMode purchaseRequestByStockArticleExpandMode = 0)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.GetPurchaseRequestDetailListForStockArticle: stockArticleId:[{0}] subject:[{1}] role:[{2}]",
                stockArticleId, contributor.Subject, contributor.Role),
                GetType().Name);
            
            var purchaseRequestList = purchaseRequestService.GetPurchaseRequestsByStockArticle(companyId, stockArticleId, length, width, functionalFamilyId, purchaseRequestByStockArticleExpandMode);
            // As with the single-article lookup, only a null result maps to 404.
            if (purchaseRequestList is null)
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }

            return Ok(purchaseRequestList);
        }

        /// <summary>
        /// Ids come from the body and are de-duplicated; the new status value, the timestamp and
        /// the optional employee id come from the query string.
        /// </summary>
        [Route("purchaserequest/updatestatus")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: false, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<PurchaseRequestDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult UpdatePurchaseRequestStatus([FromBody] List<int> purchaseRequestIds, PurchaseRequestStatusValue purchaseRequestStatusValue, DateTime datetime, int? employeeId = null)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.UpdatePurchaseRequestStatus: subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            List<IPurchaseRequestDto> result = null;

            try
            {
                // A null body list stays null through the null-conditional before reaching the
                // service.
                result = purchaseRequestService.UpdatePurchaseRequestStatus(purchaseRequestIds?.ToHashSet(), purchaseRequestStatusValue, datetime, employeeId);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// PATCH is used to carry the id list in a body, yet the action only reads, and it demands
        /// read rights alone.
        /// </summary>
        [Route("purchaserequest/ids")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<PurchaseRequestDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPurchaseRequestByIds([FromBody] List<int> purchaseRequestIds, PurchaseRequestExpandMode purchaseRequestExpandMode = 0, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = 0, ImportStatus detailImportStatus = ImportStatus.All, StockArticleExpandMode stockArticleExpandMode = 0, ProductExpandMode productExpandMode = 0)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.GetPurchaseRequestByIds: subject:[" + contributor.Subject + "] role:[" + contributor.Role + "]",
                GetType().Name);

            // Duplicate ids are removed before the lookup, so the result holds each request at
            // most once, as far as the service keeps one row per id.
            var result = purchaseRequestService.GetPurchaseRequestByIds(purchaseRequestIds?.ToHashSet(), purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode);

            // Null or an empty sequence both give 404; Any is safe here because null is checked
            // first.
            if (result is not null && result.Any())
            {
                return Ok(result);
            }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Saves a request together with its details in one call, with create and modify rights
        /// both required.
        /// </summary>
        [Route("purchaserequest/savepurchaserequestanddetails")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: true, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SavePurchaseRequestAndDetails([FromBody] PurchaseRequestAndDetailsSaveDto saveDto)
        {
            Log.WriteLog(LogEventType.Information, "PurchaseRequestController.SavePurchaseRequestAndDetails: subject:[" + contributor.Subject + "] role:[" + contributor.Role +
                "]", GetType().Name);

            // No try/catch surrounds this call, so an exception leaves the action unhandled. A
            // null result is mapped to 404 below.
            var result = purchaseRequestService.SavePurchaseRequestAndDetails(saveDto, false);

            if (result is not null)
            {
                return Ok(result);
            }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Copies request id into a new request. newNumber and employeeId are optional and go to
        /// the service as null when left out.
        /// </summary>
        [Route("purchaserequest/duplicate")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: true, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        public IHttpActionResult DuplicatePurchaseRequest(int id, string newNumber = null, int? employeeId = null)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.DuplicatePurchaseRequest: id:[{0}] newNumber:[{1}] employeeId:[{2}] subject:[{3}] role:[{4}]",
                new object[] { id, newNumber, employeeId, contributor.Subject, contributor.Role }),
                GetType().Name);

            try
            {
                // Both a null result (404) and an exception (500) are handled inside the try, so
                // every outcome of the service call returns from this block.
                var purchaseRequest = purchaseRequestService.DuplicatePurchaseRequest(id, newNumber, employeeId);

                if (purchaseRequest is not null)
                {
                    return Ok(purchaseRequest);
                }

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Either id may be omitted; both are passed as nullable values, and what a null id means
        /// is left to the service.
        /// </summary>
        [Route("purchaserequest/gettoprocessproductionchange")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: true, checkCreate: false, checkModify: false, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(PurchaseRequestToProcessProductionChangeDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetPurchaseRequestDetailToProcessProductionChange(int? purId = null, int? pudId = null)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.GetPurchaseRequestDetailsToProcessProductionChange: purId:[{0}] pudId:[{1}] subject:[{2}] role:[{3}]",
                new object[] { purId, pudId, contributor.Subject, contributor.Role }),
                GetType().Name);

            try
            {
                // The service returns a tuple, and only Item1 is used; the remaining items are
                // discarded.
                var result = purchaseRequestService.GetPurchaseRequestDetailToProcessProductionChange(purId, pudId).Item1;

                // 404 unless the result exists and has at least one detail. A null Details makes
                // the comparison with true false, so it also gives 404.
                if (result is not null && result.Details?.Any() == true)
                {
                    return Ok(result);
                }

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Applies the production changes in the body to the request or detail selected by purId or
        /// pudId, with modify rights required.
        /// </summary>
        [Route("purchaserequest/processproductionchange")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.PurchaseRequests, checkRead: false, checkCreate: false, checkModify: true, checkDelete: false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(bool))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult ProcessProductionChangeForPurchaseRequest([FromBody] List<ProcessProductionChangeDto> pudToProcessList, int? purId = null, int? pudId = null)
        {
            Log.WriteLog(LogEventType.Information, string.Format("PurchaseRequestController.ProcessProductionChangeForPurchaseRequest: purId:[{0}] pudId:[{1}] subject:[{2}] role:[{3}]",
                new object[] { purId, pudId, contributor.Subject, contributor.Role }),
                GetType().Name);

            try
            {
                // ToList with the interface type argument copies the DTOs into a
                // List<IProcessProductionChangeDto>, which works because each DTO converts to that
                // interface. A null body passes null.
                purchaseRequestService.ProcessProductionChangeForPurchaseRequest(purId, pudId, pudToProcessList?.ToList<IProcessProductionChangeDto>());
                // Returns true once the service call finishes without throwing; nothing from the
                // service feeds into this value.
                return Ok(true);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
    }
}
