/*
 * Exposes the stock delivery endpoints. Read actions look up deliveries by order id, by delivery
 * id, or by order id plus delivery number. Write actions create or save a delivery, cancel
 * deliveries, store delivery documents and fetch a generated delivery number. Each action first
 * logs the caller's subject and role from the injected contributor. It then hands its arguments
 * straight to the injected delivery service, which does all lookup and persistence. Read actions
 * turn a missing result into 404 with the NotFound code as text, and write actions turn any
 * exception from the service into a 500 through ExceptionContent.
 */
using GarteVia.API.Filters;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using ZalneBex.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Every route below is relative to this prefix, so the order's delivery list, for example, is
    /// served at api/sp/backend/stock/deliveries.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class DeliveryController : BackendApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IDeliveryService deliveryService;

        /// <summary>
        /// The dependencies are stored as received; the contributor supplies the subject and role
        /// written into the log line of every action below.
        /// </summary>
        public DeliveryController(IDbParams dbParams, IContributor contributor
            , IDeliveryService deliveryService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.deliveryService = deliveryService;
        }

        /// <summary>
        /// Returns all deliveries of one order. By default it asks for active, archived and history
        /// deliveries, with the order expanded with tracking, certificates and status and order
        /// details expanded to stock articles. Each mode parameter replaces its default as a whole,
        /// so passing deliveryExpandMode=Active drops Archive and History.
        /// </summary>
        [Route("deliveries")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeliveryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetDeliveries(int orderId
            , DeliveryExpandMode deliveryExpandMode = (DeliveryExpandMode.Active | DeliveryExpandMode.Archive | DeliveryExpandMode.History)
            , DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None
            , TrackingExpandMode trackingExpandMode = TrackingExpandMode.None
            , CertificateExpandMode certificateExpandMode = CertificateExpandMode.None
            , OrderExpandMode orderExpandMode = (OrderExpandMode.Active | OrderExpandMode.Archive | OrderExpandMode.History | OrderExpandMode.Tracking | OrderExpandMode.Certificate | OrderExpandMode.OrderStatus)
            , OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.StockArticle
            , StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None
            , int? companyId = null
            )
        {
            // Only orderId is logged; companyId and the expand modes are not recorded.
            Log.WriteLog(LogEventType.Information, $"GetDeliveries(orderId={orderId}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            List<DeliveryDto> bradavanDeliveryDto = null;
            // Wraps the single orderId in a set so the batch lookup by order ids can be reused;
            // all expand modes and companyId are passed through unchanged.
            List<IDeliveryDto> bradavanDelivery = deliveryService.GetDeliveryByOrderIds(new HashSet<int>() { orderId }, deliveryExpandMode, deliveryDetailExpandMode,
                trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode
                , companyId);
            // The "as" cast yields null for any element that is not a DeliveryDto, so the returned
            // list can hold null entries; an empty or null service result falls through to 404.
            bradavanDeliveryDto = bradavanDelivery?.Select(dlv => dlv as DeliveryDto)?.ToList();
            // Both a null list and a zero-count list end in 404, so an order without deliveries
            // answers 404 rather than an empty array.
            if (bradavanDeliveryDto != null && bradavanDeliveryDto.Count > 0)
                return Ok(bradavanDeliveryDto);
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Uses the same defaults as GetDeliveries, except that delivery details expand
        /// ArticleSupplier. It shares the delivery route with the POST CreateDelivery, and the HTTP
        /// verb selects which action runs.
        /// </summary>
        [Route("delivery")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IDeliveryDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetDelivery(int deliveryId
            , DeliveryExpandMode deliveryExpandMode = (DeliveryExpandMode.Active | DeliveryExpandMode.Archive | DeliveryExpandMode.History)
            , DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.ArticleSupplier
            , TrackingExpandMode trackingExpandMode = TrackingExpandMode.None
            , CertificateExpandMode certificateExpandMode = CertificateExpandMode.None
            , OrderExpandMode orderExpandMode = (OrderExpandMode.Active | OrderExpandMode.Archive | OrderExpandMode.History | OrderExpandMode.Tracking | OrderExpandMode.Certificate | OrderExpandMode.OrderStatus)
            , OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.StockArticle
            , StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None
            , int? companyId = null)
        {
            Log.WriteLog(LogEventType.Information, $"GetDelivery(deliveryId={deliveryId}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            // The single id is wrapped in a set so the batch lookup by delivery ids can serve one
            // delivery.
            List<IDeliveryDto> delivery = deliveryService.GetDeliveryByIds(new HashSet<int>() { deliveryId }, deliveryExpandMode, deliveryDetailExpandMode,
                trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode
                , companyId);
            // Only the first match is returned; a null or empty result from the service maps to
            // 404 with the NotFound code as plain text.
            IDeliveryDto dlv = delivery?.FirstOrDefault();
            if (dlv == null)
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            // The delivery is returned as the interface type the service gave, with no cast to
            // DeliveryDto as in GetDeliveries.
            return Ok(dlv);
        }

        /// <summary>
        /// Looks up one delivery from orderId and deliveryNumber together. Every expand mode
        /// defaults to None.
        /// </summary>
        [Route("deliveryNumber")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeliveryDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetDeliveryByNumber(int orderId, string deliveryNumber
            , DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None
            , DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None
            , TrackingExpandMode trackingExpandMode = TrackingExpandMode.None
            , CertificateExpandMode certificateExpandMode = CertificateExpandMode.None
            , OrderExpandMode orderExpandMode = OrderExpandMode.None
            , OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None
            , StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None
            , int? companyId = null)
        {
            // The log line shows deliveryNumber but not orderId or companyId.
            Log.WriteLog(LogEventType.Information, $"GetDeliveryByNumber(deliveryNumber={deliveryNumber}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            // Unlike the other lookups, every expand mode defaults to None here, so callers get
            // the bare delivery unless they ask for more.
            IDeliveryDto delivery = deliveryService.GetDeliveryByNumber(orderId, deliveryNumber, deliveryExpandMode, deliveryDetailExpandMode,
                trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode
                , companyId);
            // A null from the service is the only not-found case here, since the service returns a
            // single delivery rather than a list.
            if (delivery == null)
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            return Ok(delivery);
        }

        /// <summary>
        /// Creating a delivery requires the modify check on the OrderDelivery module, while the GET
        /// actions above require only the read check.
        /// </summary>
        [Route("delivery")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, checkModify: true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeliveryDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult CreateDelivery([FromBody] DeliveryDto delivery)
        {
            Log.WriteLog(LogEventType.Information, $"CreateDelivery(orderId: {delivery?.OrderId}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            // Validation runs after the log line, which reads delivery?.OrderId; a null body is
            // answered BadRequest before ModelState is checked.
            if (delivery == null)
                return BadRequest();
            // Returning ModelState sends the binding and validation errors of the posted body back
            // with the 400 response.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            IDeliveryDto dlv = null;
            try
            {
                // The delivery comes from a client, not an import, so the service numbers it itself;
                // any exception becomes a 500 carrying the exception content.
                dlv = deliveryService.CreateDelivery(delivery, isImportProcess: false);
            }
            catch (Exception e)
            {
                // Every exception, whatever its type, becomes a 500 through ExceptionContent.
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            // Responds with the delivery returned by the service, not the posted body.
            return Ok(dlv);
        }

        /// <summary>
        /// Saves the posted delivery and can join a transaction named by transactionToken, which
        /// defaults to null when the query omits it.
        /// </summary>
        [Route("delivery/save")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeliveryDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SaveDelivery([FromBody] DeliveryDto delivery, string transactionToken = null)
        {
            // Nothing about the delivery or the token is logged, only the caller.
            Log.WriteLog(LogEventType.Information, $"SaveDelivery by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);

            IDeliveryDto dlv = null;
            try
            {
                // transactionToken is optional; TokenFromString turns the query string into the
                // token handed to the service, letting the save join a transaction the caller
                // already holds.
                dlv = deliveryService.SaveDelivery(delivery, isImportProcess: false, transactionToken: TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                // As in CreateDelivery, any exception from the save maps to 500.
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            return Ok(dlv);
        }

        /// <summary>
        /// Returns, as a plain string, the delivery number the service generates for a company and
        /// delivery date.
        /// </summary>
        [Route("delivery/autonum")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, checkRead: true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        internal IHttpActionResult GetDeliveryAutoNumber(int companyId, DateTime deliveryDate)
        {
            // Only deliveryDate is logged; companyId is left out.
            Log.WriteLog(LogEventType.Information, $"GetDeliveryAutoNumber(deliveryDate= {deliveryDate}) by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            string deliveryNumber = null;
            try
            {
                // The number depends on both company and delivery date; failures surface as 500
                // rather than 404.
                deliveryNumber = deliveryService.GetDeliveryAutoNumber(companyId, deliveryDate);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            // If the service returns null, the response is still 200, with null content.
            return Ok(deliveryNumber);
        }

        /// <summary>
        /// Cancels the listed deliveries of one company in a single service call. Here
        /// transactionToken has no default value, unlike in SaveDelivery.
        /// </summary>
        [Route("delivery/cancel")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(CancelDeliveriesResultDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult CancelDeliveries(int companyId, [FromBody] List<CancelDeliveriesDto> deliveriesToCancelDto, string transactionToken)
        {
            Log.WriteLog(LogEventType.Information, $"CancelDeliveries by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);
            CancelDeliveriesResultDto result = null;
            try
            {
                // All deliveries in the list are cancelled in one service call under the given
                // token; the result object reports the outcome per call, not an HTTP error per
                // item.
                result = deliveryService.CancelDeliveries(companyId, deliveriesToCancelDto, TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                // An exception from any delivery in the batch aborts the whole request with 500
                // instead of a partial result.
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            return Ok(result);
        }

        /// <summary>
        /// Saves the documents for a batch of deliveries of one company under an optional
        /// transaction token, and returns the saved deliveries.
        /// </summary>
        [Route("deliveries/documents")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.OrderDelivery, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DeliveryDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SaveDeliveriesDocuments(int companyId, [FromBody] List<DeliveryDto> deliveries, string transactionToken)
        {
            Log.WriteLog(LogEventType.Information, $"SaveDeliveriesDocuments by {contributor.Subject} [{contributor.Role}]",
                GetType().Name);

            List<IDeliveryDto> savedDlvs = null;
            try
            {
                // ToList<IDeliveryDto>() upcasts the body list to the interface type the service
                // expects; a null body is passed on as null.
                savedDlvs = deliveryService.SaveDeliveriesDocuments(companyId, deliveries?.ToList<IDeliveryDto>(), TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
            // The service's list is returned unchanged, typed as the interface.
            return Ok(savedDlvs);
        }

    }
}
