/*
 * Exposes stock endpoints under api/sp/backend/stock: stock levels, stock articles, available
 * quantities, plate offcuts, feedback bar stocks, stock to term, supplier import, storage
 * thresholds and the activity stream. Every action writes a Debug log line with the contributor's
 * Subject and Role, then calls exactly one method on IStockManagementService and only shapes the
 * HTTP response from what comes back. Query results mostly become 200 when non-empty and 404 with
 * the ErrorCode.NotFound name otherwise. Where a try/catch exists, exceptions go through
 * ExceptionContent, and delete counts go through DeleteResult. Most actions also carry
 * ContributorAuthorize with a module key and read, create, modify or delete flags, and several
 * list queries take their filter as a PATCH body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Swashbuckle.Swagger.Annotations;
using GarteVia.API.Filters;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Feedback;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Contoller to handle Stock requests from the front-end.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class StockManagementController : BackendApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the Subject and Role written into the Debug log line of every action. It is
        /// dereferenced without a null check, so it must be set before any action runs.
        /// </summary>
        private IContributor contributor;
        /// <summary>
        /// The only source of data and side effects for the actions. Each endpoint forwards its
        /// arguments here and builds its HTTP response only from the value returned or the
        /// exception thrown.
        /// </summary>
        IStockManagementService stockManagementService;

        /// <summary>
        /// Stores the three dependencies as given, without validation. A null service or
        /// contributor therefore does not fail here; it fails later as an exception when an action
        /// first dereferences it.
        /// </summary>
        public StockManagementController(
            IDbParams dbParams,
            IContributor contributor,
            IStockManagementService stockManagementService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.stockManagementService = stockManagementService;
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stocklevels
        /// </summary>
        /// <remarks>
        /// To get the stock levels
        /// </remarks>
        /// <response code="200">Returns list of StockLevelDto</response>
        /// <response code="404">No result</response>
        [Route("stocklevels")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockLevelDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockLevels(StockLevelFilterDto stockLevelFilter)
        {
            // The filter is interpolated, so its ToString output goes into the log. A null filter
            // body logs as an empty string and is still passed on to the service unchanged.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockLevelFilter: {stockLevelFilter} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            List<IStockLevelDto> stockLevels = null;
            // The null-conditional ToList turns a null service result into a null list instead of
            // throwing. It also materialises the sequence once, so the Count check and
            // serialization see the same items.
            stockLevels = stockManagementService.GetStockLevels(stockLevelFilter)?.ToList();
            // Null and empty both end as 404. For example, a service returning zero stock levels
            // gives Count 0, so the caller gets NotFound with the ErrorCode.NotFound name as text
            // rather than a 200 with an empty list.
            if (stockLevels != null && stockLevels.Count > 0) return Ok(stockLevels);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stocklevels/autooutputfix
        /// </summary>
        /// <remarks>
        /// To get the stock levels for the automatic output fix
        /// </remarks>
        /// <response code="200">Returns list of StockLevelDto</response>
        /// <response code="404">No result</response>
        [Route("stocklevels/autooutputfix")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockLevelDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockLevelsForAutoOutputFix(StockLevelFilterDto stockLevelFilter)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            List<IStockLevelDto> stockLevels = null;
            // Same shape as GetStockLevels, but it calls the service's auto output fix query with
            // the same filter type. There is no try/catch, so a service exception leaves the
            // action without passing through ExceptionContent.
            stockLevels = stockManagementService.GetStockLevelsForAutoOutputFix(stockLevelFilter)?.ToList();
            // Count() here is the LINQ extension over the list and gives the same number as the
            // Count property used in the other actions. Null or empty results become 404.
            if (stockLevels != null && stockLevels.Count() > 0) return Ok(stockLevels);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticles
        /// </summary>
        /// <remarks>
        /// To get all stock articles
        /// </remarks>
        /// <response code="200">Returns list of StockArticleDto</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticles")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockArticleDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockArticles(int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1,
            int companyId = -1,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.All,
            ProductExpandMode productExpandMode = ProductExpandMode.All)
        {
            // Every filter id is logged, including the -1 defaults that model binding uses for
            // query parameters the request omits.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: profileId: {profileId} materialId: {materialId} treatmentId: {treatmentId} paintingId: {paintingId} productId: {productId} companyId: {companyId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            // ret collects the response on both the success path and the exception path, so the
            // method has a single return at the end.
            IHttpActionResult ret;
            List<IStockArticleDto> stockArticles = null;
            try
            {
                // Omitted query parameters arrive as -1 and are forwarded unchanged. The literal
                // false, true, true and null arguments are fixed at this call, so callers of this
                // route cannot vary them. Both expand modes default to All.
                stockArticles = stockManagementService.GetStockArticles(profileId, materialId, treatmentId, paintingId, productId, false, true, true, null,
                    companyId, stockArticleExpandMode, productExpandMode)?.ToList();
                // Null and empty results both map to 404. A result with at least one article is
                // returned as a 200 list.
                if (stockArticles != null && stockArticles.Count > 0) ret = Ok(stockArticles);
                else ret = Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                // Any exception from the service is turned into a response by ExceptionContent
                // instead of escaping the action, including one raised while ToList enumerates the
                // result.
                ret = ExceptionContent(ex);
            }

            return ret;

        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle
        /// </summary>
        /// <remarks>
        /// To get stock article with filters.
        /// For filters void remain null
        /// </remarks>
        /// <response code="200">Returns a StockArticleDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticle")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(StockArticleDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockArticle(int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1)
        {
            // Logs the five filter ids. This action has only the Authorize attribute and no
            // ContributorAuthorize module check.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: profileId: {profileId} materialId: {materialId} treatmentId: {treatmentId} paintingId: {paintingId} productId: {productId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            IStockArticleDto dorrevikArticle = null;
            try
            {
                // The service takes one more argument than this route exposes, and it is fixed at
                // -1, so a caller of this route cannot supply a value for that position.
                dorrevikArticle = stockManagementService.GetStockArticle(profileId, materialId, treatmentId, paintingId, productId, -1);
                // A single object, not a list, comes back, so only null leads to the 404 below.
                if (dorrevikArticle != null) return Ok(dorrevikArticle);

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                // Returns directly from the catch. ExceptionContent decides the status and body
                // for the exception.
                return ExceptionContent(ex);
            }
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/save
        /// </summary>
        /// <remarks>
        /// To save a stock article.
        /// </remarks>
        /// <response code="200">Returns the saved stock article.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticle/save")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkCreate: true, checkModify: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(StockArticleDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveStockArticle([FromBody]StockArticleDto dorrevikArticle)
        {
            // Only the contributor is logged here, not the article being saved.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Request: contributor: " + contributor.Subject + " role: " + contributor.Role, this.GetType().Name);

            IStockArticleDto ret = null;
            try
            {
                // The body DTO is passed as bound. The service's return value, not the incoming
                // DTO, is what the caller receives.
                ret = stockManagementService.SaveStockArticle(dorrevikArticle);
            }
            catch (Exception ex)
            {
                // On failure the save result is discarded and ExceptionContent builds the
                // response, so Ok is reached only after the service has returned.
                return ExceptionContent(ex);
            }
            // Returns whatever the service produced as 200, even null. There is no not-found or
            // empty check on a save.
            return Ok(ret);
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/delete
        /// </summary>
        /// <remarks>
        /// Deletes an stock article
        /// </remarks>
        /// <response code="200">Returns 
        /// 1: the deletion went fine 
        /// 0: there was no stock article to delete
        /// -1: the deletion failed due to referenced data sets
        /// -99: an unexpected exception occured.</response>
        /// <response code="404">No stock article found.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticle/delete")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkDelete: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteStockArticle(int stockArticleId)
        {
            // ret starts at 0 and changes only when the service returns. The exception path leaves
            // before ret is read.
            int ret = 0;
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockArticleId: {stockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);
            try
            {
                // The service result is an integer code, not an entity, and the remarks above list
                // the values the caller can expect.
                ret = stockManagementService.DeleteStockArticle(stockArticleId);
            }
            catch (Exception ex)
            {
                // Writes a fixed failure message at Error level with an empty source name, then
                // converts the exception into the response.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Der Artikel konnte nicht gelöscht werden!", "");
                return ExceptionContent(ex);
            }
            // Reached only when the service did not throw. The fixed message is written at Error
            // level whatever value ret holds.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Der Artikel wurde erfolgreich gelöscht!", "");
            // DeleteResult turns the service's integer into the HTTP response. The codes listed in
            // the remarks therefore pass through that mapping rather than being written out by
            // this action.
            return DeleteResult(ret);
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/availableqty
        /// </summary>
        /// <remarks>
        ///  This logic calculates available qty of a provided item from the summary of all items of the same
        ///  data except the provided track number and bar number to calculate the calculated available qty. 
        /// </remarks>
        /// <response code="200">Returns an int value</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticle/availableqty")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int trackingId, int storageId, int locationId,
            double length, int treatmentId = -1, double width = 0, int plateOffcutId = -1, int productId = -1)
        {

            // Logs every parameter, including the defaults for the optional ones: -1 for the ids
            // and 0 for width.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: dateTime: {dateTime} profileId: {profileId} materialId: {materialId} trackingId: {trackingId} storageId: {storageId} locationId: {locationId} treatmentId: {treatmentId} length: {length} width: {width} plateOffcutId: {plateOffcutId} productId: {productId} contributor: {contributor.Subject} role: {contributor.Role}",
                this.GetType().Name);

            // Stays 0 only until the service returns. The exception path returns before it is
            // read.
            int calcAvailableQty = 0;
            try
            {
                // The controller takes treatmentId as an optional trailing parameter, but the
                // service expects it right after materialId and before trackingId, so keep this
                // reordering in sync when either signature changes. Example: a request with
                // trackingId 7 and no treatmentId sends -1 in the fourth position and 7 in the
                // fifth.
                calcAvailableQty = stockManagementService.GetAvailableQuantity(dateTime, profileId, materialId, treatmentId, trackingId, storageId, locationId,
                                                                                length, width, plateOffcutId, productId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // The quantity is returned as a bare integer with 200, including 0 or negative values.
            // There is no not-found branch.
            return Ok(calcAvailableQty);
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/trackings
        /// </summary>
        /// <remarks>
        /// To get all trackings for stock article. If optimizationSummary is true
        /// summary stock levels will be filtered bei the companyId and stockArticleId specified in stockLevelFilter.
        /// </remarks>
        /// <response code="200">Returns list of StockLevelDto</response>
        /// <response code="404">No result</response>
        [Route("stockarticle/trackings")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockLevelDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetTrackingListForStockArticle(TrackingListFilterDto trackingListFilterDto)
        {
            // Only StockArticleId from the filter goes into the log. The whole filter DTO is what
            // the service receives.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockArticleId: {trackingListFilterDto.StockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            List<IStockLevelDto> stockLevels = null;
            // The null-conditional ToList makes a null result a null list. Both null and empty
            // give 404 below.
            stockLevels = stockManagementService.GetTrackingListForStockArticle(trackingListFilterDto)?.ToList();
            if (stockLevels != null && stockLevels.Count > 0) return Ok(stockLevels);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/plateoffcuts
        /// </summary>
        /// <remarks>
        /// To get all plate offcuts of a given stock article.
        /// </remarks>
        /// <response code="200">Returns list of PlateOffcutDto</response>
        /// <response code="404">No result</response>
        [Route("stockarticle/plateoffcuts")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<PlateOffcutDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId,
            double length, double width, int treatmentId = -1)
        {
            // Logs all eight parameters. width is required here, unlike in GetAvailableQuantity.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: dateTime: {dateTime} profileId: {profileId} materialId: {materialId} storageId: {storageId} locationId: {locationId} treatmentId: {treatmentId} length: {length} width: {width} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);

            List<IPlateOffcutDto> plateOffcuts = null;
            // Arguments are forwarded in the same order as the action's own parameters, with
            // treatmentId last, and an omitted treatmentId arrives as -1. There is no try/catch,
            // so service exceptions are not routed through ExceptionContent.
            plateOffcuts = stockManagementService.GetAvailablePlateOffcuts(
                                dateTime, 
                                profileId, 
                                materialId,
                                storageId,
                                locationId,
                                length,
                                width,
                                treatmentId)?.ToList();
            // At least one offcut is needed for 200. Zero offcuts or a null result give 404.
            if (plateOffcuts != null && plateOffcuts.Count > 0)
            {
                return Ok(plateOffcuts);
            }
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/feedbackbarstocks
        /// </summary>
        /// <remarks>
        /// To get feedback bar stocks
        /// </remarks>
        /// <response code="200">Returns list of stock feedback bars</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("feedbackbarstocks")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<FeedbackBarStockDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetFeedbackBarStocks( int companyId = -1,
            FeedbackBarStockStatusFilter feedbackBarStockStatusFilter = FeedbackBarStockStatusFilter.All )
        {
            // Only companyId is logged, not the status filter, which defaults to All when omitted.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);
            List<IFeedbackBarStockDto> feedbackBarStocks = null;

            try
            {
                // The service already returns a list, so no ToList copy is made here, and the same
                // list object is serialized.
                feedbackBarStocks = stockManagementService.GetFeedbackBarStocks(companyId, feedbackBarStockStatusFilter);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }

            // Unlike the other list endpoints, only null produces 404, and it carries the
            // NoFeedbackBarStock code instead of NotFound. An empty list passes through as 200
            // with an empty array; for example, a service that returns an empty list for a company
            // yields 200 [].
            if (feedbackBarStocks == null) return Content(HttpStatusCode.NotFound, ErrorCode.NoFeedbackBarStock.ToString());
            return Ok(feedbackBarStocks);
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/unit
        /// </summary>
        /// <remarks>
        /// To get valuation unit for stock article.
        /// </remarks>
        /// <response code="200">Returns StockArticleDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        [Route("stockarticle/unit")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(StockArticleDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: profileId: {profileId} materialId: {materialId} treatmentId: {treatmentId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);
            // No try/catch wraps this call, so a service exception leaves the action without going
            // through ExceptionContent. All seven ids, with -1 for any omitted, are forwarded in
            // the order of the action's parameters.
            IStockArticleDto dorrevikArticle = stockManagementService.GetStockArticleValuationUnit(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId);
            // A non-null article is returned whole as 200. Only null gives 404.
            if (dorrevikArticle != null) return Ok(dorrevikArticle);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticle/isused
        /// </summary>
        /// <remarks>
        /// To check if article is referenced in cluster definitions, material expenses or bookings
        /// </remarks>
        /// <response code="200">Returns StockArticleUsedTypes enum</response>
        /// <response code="401">Unauthorized</response>

        [Route("stockarticle/isused")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(StockArticleUsedTypes))]
        public IHttpActionResult GetStockArticleIsUsed(int stockArticleId)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockArticleId: {stockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", this.GetType().Name);
            // The enum value is returned as-is with 200. There is no not-found or exception
            // branch, so the caller must read the value to tell an unused article from a used one.
            StockArticleUsedTypes usedTypes = stockManagementService.GetStockArticleIsUsed(stockArticleId);
            return Ok(usedTypes);
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stocktoterm
        /// </summary>
        /// <remarks>
        /// To get all stock to term article with filters.
        /// For filters void remain null
        /// </remarks>
        /// <response code="200">Returns a list of StockToTermDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("stocktoterm")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockToTerm, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockToTermDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockToTerm([FromBody]StockToTermRequestDto stockToTermRequest, int langNumber = -1)
        {
            // The request DTO is interpolated, so its ToString output is what the log shows.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: contributor: {contributor.Subject} role: {contributor.Role} stockToTermFilter: {stockToTermRequest}", this.GetType().Name);

            List<IStockToTermDto> stockToTermsDetails = null;
            try
            {
                // langNumber is passed through unchanged and is -1 when omitted. ToList
                // materialises the result once, so the Count check and the serialized output see
                // the same items.
                stockToTermsDetails = stockManagementService
                    .GetStockToTerm(stockToTermRequest, langNumber)?.ToList();
            }
            catch (Exception ex)
            {
                // Exceptions return here. The Count check below runs only when the service
                // returned normally.
                return ExceptionContent(ex);
            }
            // Null or an empty list gives 404, and one or more items gives 200.
            if (stockToTermsDetails != null && stockToTermsDetails.Count > 0) return Ok(stockToTermsDetails);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stocktoterm/details
        /// </summary>
        /// <remarks>
        /// Gets the stock to term details by the provided company and profile
        /// </remarks>
        /// <response code="200">Returns a StockToTermDetailsResultDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("stocktoterm/details")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockToTerm, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(StockToTermDetailsResultDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockToTermDetails([FromBody]StockToTermDetailsRequestDto stockToTermDetailsRequest, int langNumber = -1)
        {
            // The request DTO's contents are not logged, only the contributor and a fixed label.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Request: contributor: " + contributor.Subject + " role: " + contributor.Role + ", stockToTermDetailsRequest", this.GetType().Name);

            IStockToTermDetailsResultDto stockToTermsDetailsResult;
            try
            {
                // A single result object comes back rather than a list, and langNumber is
                // forwarded unchanged.
                stockToTermsDetailsResult = stockManagementService
                    .GetStockToTermDetails(stockToTermDetailsRequest, langNumber);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // Only null gives 404. Any non-null result object, whatever it holds, is 200.
            if (stockToTermsDetailsResult != null) return Ok(stockToTermsDetailsResult);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/supplier/import
        /// </summary>
        /// <remarks>
        /// Imports Suppliers to database from imprt file.
        /// </remarks>
        /// <response code="200">Returns SupplierImportResultDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<SupplierImportResultDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NoContent, null, typeof(String))]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType, null, null)]
        [HttpPost]
        [Authorize]
        [Route("supplier/import")]
        public IHttpActionResult ImportSuppliers()
        {
            // This action has only the Authorize attribute and no ContributorAuthorize module
            // check.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Request: contributor: " + contributor.Subject + " role: " + contributor.Role, GetType().Name);
            // GetMultipartRequestContent is asked for both a file and an options DTO. Its
            // FileName, FileContent and Dto feed ImportSuppliers, and any exception from reading
            // the request or from the import reaches the catch below.
            try
            {
                /* <-------------------------------------------------------- file import --- begin --- */
                MultipartRequestContent<SupplierImportOptionsDto> mpRequestContent = GetMultipartRequestContent<SupplierImportOptionsDto>(hasFile: true, hasDto: true);
                /* <-------------------------------------------------------- file import ---  end  --- */

                List<ISupplierImportResultDto> result = stockManagementService.ImportSuppliers(mpRequestContent.FileName, mpRequestContent.FileContent, mpRequestContent.Dto);
                // A null import result becomes 204 NoContent with an empty string body. A non-null
                // list, even an empty one, becomes 200.
                if (result == null) return Content(HttpStatusCode.NoContent, "");
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Failures in both the multipart read and the service call end here, so both kinds
                // go through the same ExceptionContent mapping.
                return ExceptionContent(ex);
            }
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/shippingproductstock
        /// </summary>
        /// <remarks>
        /// Gets stock levels of products and booking quantity.
        /// </remarks>
        /// <response code="200">Returns a list of StockLevelDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("shippingproductstock")]
        [HttpPatch]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<StockLevelDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockLevelsAndBookingsByStaIds([FromBody]StockLevelFilterDto stockLevelFilter)
        {
            // The filter DTO is interpolated, so its ToString output appears in the log.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: contributor: {contributor.Subject} role: {contributor.Role} stockLevelFilter: {stockLevelFilter}", this.GetType().Name);

            List<IStockLevelDto> stockLevels = null;
            try
            {
                // ToList runs inside the try, so an exception raised while the service result is
                // enumerated is also converted by ExceptionContent.
                stockLevels = stockManagementService.GetStockLevelsAndBookingsByStaIds(stockLevelFilter).ToList();
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // Null or empty gives 404, and any stock level gives 200.
            if (stockLevels != null && stockLevels.Count > 0) return Ok(stockLevels);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticles/profileinfos
        /// </summary>
        /// <remarks>
        /// To get all profile categories for stock articles.
        /// </remarks>
        /// <response code="200">Returns list of StockArticleProfileCategoryDto</response>
        /// <response code="404">No result</response>
        [Route("stockarticles/profileinfos")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockArticleProfileCategoryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetProfilesByStockArticles([FromUri]List<int> stockArticleIds)
        {
            // A null id list is replaced by an empty one only for the log text, so String.Join
            // never receives null. Example: ids 3 and 5 log as "3, 5".
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockArticleIds: {String.Join(", ", stockArticleIds ?? new List<int>())} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);
            // ToHashSet drops duplicate ids, so 3, 3, 5 reaches the service as the set {3, 5}. A
            // null list stays null through the null-conditional. There is no try/catch around the
            // call.
            IEnumerable<IStockArticleProfileCategoryDto> profileInfos = stockManagementService.GetProfileInfosByStockArticles(stockArticleIds?.ToHashSet());
            // Any() checks the returned sequence for at least one element, so null and empty both
            // give 404.
            if (profileInfos != null && profileInfos.Any()) return Ok(profileInfos);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/stockarticlesbyids
        /// </summary>
        /// <remarks>
        /// To get stock article by ids.
        /// </remarks>
        /// <response code="200">Returns a list of StockArticleDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        /// <response code="500">InternalServerError</response>
        [Route("stockarticlesbyids")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.StockLevels, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StockArticleDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetStockArticlesByIds([FromUri]IEnumerable<int> stockArticleIds,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.All,
            ProductExpandMode productExpandMode = ProductExpandMode.All)
        {
            // The id sequence is interpolated directly, so the log shows its ToString output
            // rather than a joined list of values.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: contributor: {contributor.Subject} role: {contributor.Role} ids: {stockArticleIds}", this.GetType().Name);

            List<IStockArticleDto> stockArticles = null;
            try
            {
                // The ids are turned into a set, which collapses duplicates; a null sequence stays
                // null. The expand modes default to All. ToList materialises the result inside the
                // try, so enumeration errors are caught as well.
                stockArticles = stockManagementService.GetStockArticlesByIds(stockArticleIds?.ToHashSet(), stockArticleExpandMode, productExpandMode)?.ToList();
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // Null or empty gives 404, and one or more articles gives 200.
            if (stockArticles != null && stockArticles.Count > 0) return Ok(stockArticles);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds
        /// </summary>
        /// <remarks>
        /// Gets the filtered storage thresholds.
        /// </remarks>
        /// <response code="200">Returns a list of StorageThresholdDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        [Route("storagethresholds")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StorageThresholdDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStorageThresholds(int companyId = -1, int stockArticleId = -1)
        {
            // Both filters default to -1 when omitted and are logged as received.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId}, stockArticle: {stockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);

            List<IStorageThresholdDto> storageThresholds = null;
            // A positive stockArticleId is wrapped in a one-element set, while 0 or the -1 default
            // sends null instead. Example: 42 sends {42}, and omitting it sends null alongside
            // companyId. companyId is passed unchanged in either case.
            storageThresholds = stockManagementService.GetStorageThresholds(companyId, stockArticleId > 0 ? new HashSet<int> { stockArticleId }: null)?.ToList();
            // Null or empty gives 404. There is no try/catch around the service call above.
            if (storageThresholds != null && storageThresholds.Count > 0) return Ok(storageThresholds);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds/create
        /// </summary>
        /// <remarks>
        /// Creates the provided storageThresholds.
        /// </remarks>
        /// <response code="200">Returns a list of StorageThresholdSaveDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [Route("storagethresholds/create")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkCreate: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<StorageThresholdSaveDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult CreateStorageThresholds(int companyId, int stockArticleId, [FromBody] List<StorageThresholdSaveDto> storageThresholds)
        {
            // companyId and stockArticleId are required query parameters here, with no defaults.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId}, stockArticleId: {stockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);

            List<IStorageThresholdDto> createdStorageThresholds = null;
            try
            {
                // ToList copies the body into a new list before the service sees it, and a null
                // body stays null through the null-conditional.
                createdStorageThresholds = stockManagementService.CreateStorageThresholds(companyId, stockArticleId, storageThresholds?.ToList());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // There is no empty or null check: whatever the service returns goes back as 200.
            return Ok(createdStorageThresholds);
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds/update
        /// </summary>
        /// <remarks>
        /// Updates the list of given storagethresholds. To update, it's necessary to provide its ids.
        /// </remarks>
        /// <response code="200">Returns the updated list of StorageThresholdSaveDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [Route("storagethresholds/update")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkModify: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<StorageThresholdSaveDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult UpdateStorageThresholds(int companyId, int stockArticleId, [FromBody] List<StorageThresholdSaveDto> storageThresholds)
        {
            // Same parameters as the create action, but the attribute checks modify rather than
            // create permission.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId}, stockArticleId: {stockArticleId} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);

            List<IStorageThresholdDto> updatedStorageThresholds = null;
            try
            {
                // The body is copied into a new list, or stays null, exactly as in
                // CreateStorageThresholds, and only the service call differs.
                updatedStorageThresholds = stockManagementService.UpdateStorageThresholds(companyId, stockArticleId, storageThresholds?.ToList());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // The service's list is returned as 200 without a null or empty check.
            return Ok(updatedStorageThresholds);
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds
        /// </summary>
        /// <remarks>
        /// Deletes the storage thresholds.
        /// </remarks>
        /// <response code="200">Returns 
        /// 1: the deletion went fine 
        /// 0: there was no storage thresholds to delete
        /// -1: the deletion failed due to referenced data sets
        /// -99: an unexpected exception occured.</response>
        /// <response code="404">No entry found.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [Route("storagethresholds")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkDelete: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteStorageThresholds([FromBody]List<int> storageThresholdIds)
        {
            // ret starts at 0 and is only read after the service has returned.
            int ret = 0;
            // No ids are logged here, only the contributor.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);
            try
            {
                // The id list is turned into a set, so repeated ids are sent to the service once.
                ret = stockManagementService.DeleteStorageThresholds(storageThresholdIds.ToHashSet());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // The integer from the service is mapped by DeleteResult in the same way as in the
            // other delete actions.
            return DeleteResult(ret);
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds/stockarticle
        /// </summary>
        /// <remarks>
        /// Deletes all the storage thresholds of the stock article with the given id.
        /// </remarks>
        /// <response code="200">Returns 
        /// 1: the deletion went fine 
        /// 0: there was no storage thresholds to delete
        /// -1: the deletion failed due to referenced data sets
        /// -99: an unexpected exception occured.</response>
        /// <response code="404">No entry found.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [Route("storagethresholds/stockarticle")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkDelete: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteStorageThresholdsByStockArticleId(int id)
        {
            // ret starts at 0 and is only read after the service has returned.
            int ret = 0;
            // The parameter is named id, but it is logged as the stock article id, and that is how
            // the service call below uses it.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: stockArticleId: {id} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);
            try
            {
                // Deletes by stock article rather than by threshold ids. The returned count code
                // follows the same values as the other deletes.
                ret = stockManagementService.DeleteStorageThresholdsByStockArticleId(id);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
            // DeleteResult maps the service's integer to the HTTP response.
            return DeleteResult(ret);
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/storagethresholds/save
        /// </summary>
        /// <remarks>
        /// Save all the given storage thresholds by stock article. Allows to delete the extra
        /// storage thresholds in the DB e.g. create, update, delete.
        /// </remarks>
        /// <response code="200">Returns a list of StorageThresholdSaveDto object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [Route("storagethresholds/save")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Thresholds, checkCreate: true, checkModify: true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StorageThresholdSaveDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveStorageThresholds(int companyId, int stockArticleId, bool deleteNotInList, [FromBody] IEnumerable<StorageThresholdSaveDto> storageThresholds)
        {
            // deleteNotInList is logged along with both ids, since it changes which existing
            // thresholds the save may remove.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId}, stockArticleId: {stockArticleId}, deleteNotInList: {deleteNotInList} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);

            try
            {
                // deleteNotInList and the body sequence are passed through as received. The
                // service gets the IEnumerable itself rather than a ToList copy.
                var saveStorageThresholds =
                    stockManagementService.SaveStorageThresholds(companyId, stockArticleId, deleteNotInList, storageThresholds);
                // A null result is replaced by an empty list, so a call that returns normally
                // always answers 200 with an array.
                return Ok(saveStorageThresholds ?? new List<IStorageThresholdDto>());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex);
            }
        }

        /// <summary>
        /// http://localhost/sp_dev/api/sp/backend/stock/activitystream
        /// </summary>
        /// <remarks>
        /// To get activity Stream orders.
        /// </remarks>
        /// <response code="200">Returns List of ActivityStreamItem object</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">No result</response>
        [Route("activitystream")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ActivityStreamItem>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetActivityStream(int companyId, ActivityStreamType activityType = ActivityStreamType.All)
        {
            // Logs the company but not the activity type, which defaults to All when omitted.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, $"Request: companyId: {companyId} contributor: {contributor.Subject} role: {contributor.Role}", GetType().Name);

            // There is no try/catch and no ContributorAuthorize on this action, so service
            // exceptions are not routed through ExceptionContent.
            var activityStreamItems = stockManagementService.GetActivityStream(companyId, activityType);
            // Any() requires at least one item, so null and empty results both give 404.
            if (activityStreamItems != null && activityStreamItems.Any()) return Ok(activityStreamItems);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }
    }
}
