/*
 * Exposes the stock order back-end as HTTP endpoints, each of which writes an information log line
 * naming the caller's subject and role, forwards its query, route and body values to the injected
 * order service, and turns the service result into an HTTP response. Read actions answer 404 with
 * the text of ErrorCode.NotFound when the service gives null (list reads also when it gives an
 * empty list) and 200 with the data otherwise. Write actions run the service call inside a try
 * block, so any exception becomes an error response built by the inherited ExceptionContent with
 * status 500. The controller keeps no per-request state beyond its three injected dependencies, so
 * actions need no particular call order. On ContributorAuthorize, read routes set only the first
 * flag, create routes the second, update routes the third and delete routes the fourth, while
 * save, import and save-with-details routes set both the second and the third.
 */
using GarteVia.API.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Web.Http;
using System.Web.Http.ModelBinding;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Every route below is relative to this prefix, so "orders" resolves to
    /// api/sp/backend/stock/orders; actions sharing a route segment such as "order" or "orders" are
    /// told apart only by their HTTP verb attribute.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class OrderController : BackendApiController
    {
        /// <summary>
        /// Read only in ApproveOrder, where its UserId fills in the approving user when the request
        /// names neither a user nor an employee.
        /// </summary>
        IDbParams dbParams;
        /// <summary>
        /// The caller identity; its Subject and Role are interpolated into every log line this
        /// controller writes.
        /// </summary>
        IContributor contributor;
        /// <summary>
        /// Every action delegates its actual work to this service; the controller itself adds only
        /// logging, null or empty checks and the mapping of exceptions to responses.
        /// </summary>
        IOrderService orderService;

        /// <summary>
        /// All three dependencies are supplied by the caller of the constructor and are stored as
        /// given, without null checks, so a missing dependency only surfaces on first use inside an
        /// action.
        /// </summary>
        public OrderController(IDbParams dbParams, IContributor contributor, IOrderService orderService)
        {
            // dependency injection in constructor              
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.orderService = orderService;
        }

        /// <summary>Get order list</summary>
        [Route("orders")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrders(
            int companyId = -1,
            int contractId = -1,
            int projectId = -1,
            int supplierId = -1,
            OrderStatusFilter orderStatusFilter = OrderStatusFilter.None,
            OrderProductionChangeFilter orderProductionChangeFilter = OrderProductionChangeFilter.None,
            OrderExpandMode orderExpandMode = OrderExpandMode.All,
            OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.None
            )
        {
            // Only the four ids and the status filter are logged; the production-change filter and
            // the expand modes are not, so two log lines that look the same can belong to requests
            // with different result shapes.
            Log.WriteLog(LogEventType.Information, $"Get order list for Company {companyId}, Contract {contractId}, Project {projectId}, Supplier {supplierId}, Status {orderStatusFilter} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // Starts as null so that a null result from the service falls through to the 404
            // branch below.
            List<IOrderDto> list = null;
            // Each id left at its default of -1 is passed on unchanged; for example, ?companyId=5
            // sends companyId 5 with contract, project and supplier all -1. The null-conditional
            // ToList keeps a null service result from throwing here.
            var tempList = orderService.GetOrders(
                companyId,
                contractId,
                projectId,
                supplierId,
                orderStatusFilter,
                orderProductionChangeFilter,
                orderExpandMode,
                orderDetailExpandMode,
                trackingExpandMode,
                certificateExpandMode,
                deliveryExpandMode,
                deliveryDetailExpandMode,
                stockArticleExpandMode,
                productExpandMode
                )
                ?.ToList();

            if (tempList != null)
            {
                list = tempList;
            }

            // An empty list is treated the same as a null result, so a query that matches nothing
            // answers 404 and never 200 with an empty array.
            if (list != null && list.Count > 0)
                return Ok(list);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>Get order list filtered by tracking id's</summary>
        [Route("orders")]
        [HttpPatch]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrders(
            [FromBody] int[] trackingIds,
            OrderStatusFilter orderStatusFilter = OrderStatusFilter.None,
            OrderExpandMode orderExpandMode = OrderExpandMode.All,
            OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.None
            )
        {
            // PATCH is used so the tracking ids can travel in the request body while sharing the
            // "orders" route with the GET variant. The empty-array fallback lets a request without
            // a body log "[]" instead of making String.Join throw on a null array.
            Log.WriteLog(LogEventType.Information, $"Get order list filtered by tracking id's ([{String.Join(", ", trackingIds ?? new int[0])}]) and Status {orderStatusFilter} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            List<IOrderDto> list = null;
            // The body array goes to the service as received, which means null when no body was
            // sent; there are no company, contract, project, supplier or production-change filters
            // on this variant.
            var tempList = orderService.GetOrders(trackingIds,
                orderStatusFilter,
                orderExpandMode,
                orderDetailExpandMode,
                trackingExpandMode,
                certificateExpandMode,
                deliveryExpandMode,
                deliveryDetailExpandMode,
                stockArticleExpandMode,
                productExpandMode
                )
                ?.ToList();

            if (tempList != null)
            {
                list = tempList;
            }

            // As in the GET variant, both a null and an empty result produce 404.
            if (list != null && list.Count > 0)
                return Ok(list);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>Get order by id</summary>
        [Route("order")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrder(
            int orderId,
            OrderExpandMode orderExpandMode = OrderExpandMode.All,
            OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.None
            )
        {
            // Unlike the list reads, this action has no try block, so an exception thrown by the
            // service is not passed through ExceptionContent.
            Log.WriteLog(LogEventType.Information, $"Get order for id {orderId} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // The same expand modes as the list reads shape the single order; the order expand
            // mode defaults to All, matching the list endpoints.
            var order = orderService.GetOrderById(
                orderId,
                orderExpandMode,
                orderDetailExpandMode,
                trackingExpandMode,
                certificateExpandMode,
                deliveryExpandMode,
                deliveryDetailExpandMode,
                stockArticleExpandMode,
                productExpandMode);

            // A null order, meaning no match for the id, becomes 404 with the NotFound error code
            // text.
            if (order == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(order);
        }

        /// <summary>
        /// Looks up one order by company and order number by reusing the service's batch lookup;
        /// unlike the other reads, the order expand mode defaults to None here, so callers must
        /// request expansion explicitly.
        /// </summary>
        [Route("orderNumber")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrderByNumber(int companyId,
            string number,
            OrderExpandMode orderExpandMode = OrderExpandMode.None,
            OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.None
        )
        {
            Log.WriteLog(LogEventType.Information, $"Get order for number {number} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // Builds a one-entry map from the company id to a set holding the single number, so
            // the batch lookup searches exactly one company for one number. FirstOrDefault then
            // takes the first match, and the null-conditional yields null when the service returns
            // null.
            var order = orderService.GetOrdersByNumbers(new Dictionary<int, HashSet<string>>
            {
                {companyId, new HashSet<string> { number } }
            },
                orderExpandMode,
                orderDetailExpandMode,
                trackingExpandMode,
                certificateExpandMode,
                deliveryExpandMode,
                deliveryDetailExpandMode,
                stockArticleExpandMode,
                productExpandMode)?.FirstOrDefault();

            // Both no match and a null service result reach this check as a null order and produce
            // 404.
            if (order == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(order);
        }

        /// <summary>Create order, ignore FirstOrderDetail</summary>
        /// <remarks>
        /// No ProductionChange needed/possible.
        /// </remarks>
        [Route("order")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult CreateOrder([FromBody] OrderDto order)
        {
            // The create route passes false as the second service argument; the same false is used
            // by save, update and the bulk detail save.
            Log.WriteLog(LogEventType.Information, $"Create order for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            IOrderDto result = null;
            try
            {
                result = orderService.CreateOrder(order, false);
            }
            catch (Exception ex)
            {
                // Every exception, whatever its kind, is handed to the inherited ExceptionContent
                // with status 500; the caller does not sort exceptions here.
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // The service result is returned as is, including a null result, which still answers
            // 200.
            return Ok(result);
        }

        /// <summary>Save order, ignore FirstOrderDetail</summary>
        [Route("order/save")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SaveOrder([FromBody] OrderDto order, string transactionToken = null)
        {
            // Requires both the create and update flags, since a save can insert a new order or
            // change an existing one.
            Log.WriteLog(LogEventType.Information, $"Save order for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            IOrderDto result = null;
            try
            {
                // The optional transaction token arrives as a string and is converted by the
                // inherited TokenFromString before the call; when the query omits it, null is what
                // gets converted.
                result = orderService.SaveOrder(order, false, TokenFromString(transactionToken));
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Save order details</summary>
        [Route("orderdetails/save")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDetailDtoList))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SaveOrderDetails(int companyId, int orderId, [FromBody] OrderDetailDtoList orderDetails)
        {
            // The company and order ids come from the query string and the detail list from the
            // body; each detail is not checked against orderId here.
            Log.WriteLog(LogEventType.Information, $"Save order details for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            OrderDetailDtoList result = null;
            try
            {
                // Passes false as the last argument, while UpdateOrderDetail sends a single detail
                // through this same service method with true.
                result = orderService.SaveOrderDetails(companyId, orderId, orderDetails, false);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Save order details</summary>
        [Route("orderdetails/frompr")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(ImportOrderDetailsResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ImportOrderDetails(int companyId, int orderId, int supplierId, [FromBody] int[] prDetailIds, int? employeeId = null)
        {
            // Imports the body's PR detail ids into an existing order for the given supplier; the
            // log line does not include any of the ids.
            Log.WriteLog(LogEventType.Information, $"Save (import) order details for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            IImportOrderDetailsResponse result = null;
            try
            {
                // The service takes employeeId before the id array, so the argument order differs
                // from the action's parameter order; a missing employeeId is passed as null.
                result = orderService.ImportOrderDetails(companyId, orderId, supplierId, employeeId, prDetailIds);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Update order</summary>
        [Route("order")]
        [HttpPut]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult UpdateOrder([FromBody] OrderDto order)
        {
            // The order id in the log line is read from the body before the service call and
            // outside the try block.
            Log.WriteLog(LogEventType.Information, $"Update order (Id: {order.Id}) for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            IOrderDto result = null;
            try
            {
                // Requires only the update flag, unlike save, which also requires create.
                result = orderService.UpdateOrder(order, false);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Delete order</summary>
        [Route("order")]
        [HttpDelete]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult DeleteOrderByIds([FromBody] List<int> orderIds)
        {
            // Stays 0 when the service throws, but in that case the catch returns before this
            // value is used.
            int ordersDeleted = 0;
            Log.WriteLog(LogEventType.Information, $"Delete orders for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            try
            {
                // Converting to a set collapses duplicate ids, so a body of [4, 4, 7] reaches the
                // service as {4, 7}; a missing body stays null through the null-conditional.
                ordersDeleted = orderService.DeleteOrderByIds(orderIds?.ToHashSet());
            }
            catch (Exception ex)
            {
                // Debug lines written before and after the call let a log reader see whether the
                // delete finished or failed.
                Log.WriteLog(LogEventType.Debug, "Controller Delete - failed.");
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            Log.WriteLog(LogEventType.Debug, "Controller Delete - finished.");
            // The count of deleted orders is handed to the inherited DeleteResult, which builds
            // the response from it.
            return DeleteResult(ordersDeleted);
        }

        /// <summary>
        /// Asks the service for an order number for the given company and date; unlike the other
        /// actions, this method is declared internal rather than public.
        /// </summary>
        [Route("order/autonum")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        internal IHttpActionResult GetOrderAutoNumber(int companyId, DateTime orderDate)
        {
            Log.WriteLog(LogEventType.Information, $"Get order auto number for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            string result = null;
            try
            {
                // Any exception from number generation becomes a 500 response through
                // ExceptionContent.
                result = orderService.GetOrderAutoNumber(companyId, orderDate);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// Finds order details that match a stock article by its dimensions; width is optional, and
        /// length has no default, so the request must supply it.
        /// </summary>
        [Route("orderdetails/stockarticle")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDetailDtoList))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrderDetailListForStockArticle(int companyId, int stockArticleId, double length, double width = 0)
        {
            Log.WriteLog(LogEventType.Information, $"Get order detail list for stock article {stockArticleId}, length: {length}, width: {width} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // A width of zero or below is sent as null, so width=0 (or an omitted width) means "no
            // width" and width=2.5 is sent as 2.5.
            var result = orderService.GetOrderDetailListForStockArticle(companyId, stockArticleId, length, (width > 0) ? width : (double?)null);

            // Only a null result gives 404; an empty list from the service is returned with 200,
            // unlike the order list reads.
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(result);
        }

        /// <summary>Get a suggestion dto for price and unit for intray</summary>
        /// <param name="supplierId">Supplier Id</param>
        /// <param name="profileId">Profile Id</param>
        /// <param name="materialId">Material Id</param>
        /// <param name="treatmentId">Treatment Id</param>
        /// <returns>
        /// OrderDetailDto including price, unit and ProductionChange or
        /// 404 - if no result could be found for the given parameters
        /// </returns>
        [Route("orderdetails/suggestpriceunit")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDetailDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult SuggestPriceOrUnit(int supplierId, int profileId = -1, int materialId = -1, int treatmentId = -1, int productId = -1)
        {
            // Every id except the supplier defaults to -1 and is logged and forwarded unchanged,
            // so the service receives -1 for each criterion the request leaves out.
            Log.WriteLog(LogEventType.Information, $"Suggest Price Or Unit | supplierId {supplierId} and profileId {profileId} and materialId {materialId} and treamentId {treatmentId} and productId {productId} | for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // The suggestion is computed entirely by the service; a null means no price or unit
            // could be suggested for the given criteria and becomes 404.
            var result = orderService.SuggestPriceOrUnit(supplierId, profileId, materialId, treatmentId, productId);

            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            else
                return Ok(result);
        }

        /// <summary>Update order detail</summary>
        [Route("orderdetail/update")]
        [HttpPut]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.NoContent)]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult UpdateOrderDetail(int companyId, [FromBody] OrderDetailDto orderDetail)
        {
            // The detail id is read from the body for logging before model validation runs.
            Log.WriteLog(LogEventType.Information, $"Update order detail (Id: {orderDetail.Id}) for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // The only action in this controller that checks ModelState, so a body failing model
            // validation gets 400 before the service is called.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            try
            {
                // The single detail is wrapped in a one-element list so it can go through the bulk
                // save. Its order id is taken from the detail itself rather than from the query,
                // and the last argument is true here, while the bulk route passes false.
                orderService.SaveOrderDetails(companyId, orderDetail.OrderId, new OrderDetailDtoList() { orderDetail }, true);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // The saved result is discarded, so success answers 204 with no body.
            return NoContent();
        }

        /// <summary>Delete order detail</summary>
        [Route("orderdetail/delete")]
        [HttpDelete]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult DeleteOrderDetail(int orderDetailId)
        {
            // Holds the number of removed details for DeleteResult; it is left at 0 only on a path
            // that has already returned from the catch.
            int orderDetailsDeleted = 0;
            Log.WriteLog(LogEventType.Information, $"Delete order detail for (Id: {orderDetailId}) for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            try
            {
                // One detail is deleted by id per request, in contrast to the order delete, which
                // takes a list of ids in the body.
                orderDetailsDeleted = orderService.DeleteOrderDetail(orderDetailId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // As with order deletion, the inherited DeleteResult turns the count into the
            // response.
            return DeleteResult(orderDetailsDeleted);
        }

        /// <summary>Clear order details</summary>
        /// <remarks>Order state will be updated automatically</remarks>
        [Route("orderdetails/clear")]
        [HttpPatch]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(ClearOrderDetailResultDto))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ClearOrderDetails(int orderId, [FromBody] int[] orderDetailIds, int? employeeId = null)
        {
            // The result is declared before logging so that the catch block can return early
            // without assigning it.
            IClearOrderDetailResultDto result = null;
            // The empty-array fallback keeps String.Join from throwing when no body was sent.
            Log.WriteLog(LogEventType.Information, $"Clear order details {String.Join(", ", orderDetailIds ?? new int[0])} for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            try
            {
                // The route is named "clear", but the call goes to CloseOrderDetailStatus with a
                // deduplicated id set (null when there was no body), the optional employee id, and
                // the fixed flags true and false.
                result = orderService.CloseOrderDetailStatus(orderId, orderDetailIds?.ToHashSet(), employeeId, true, false);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Update order status</summary>
        [Route("order/updatestatus")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult UpdateOrderStatus([FromBody] List<int> orderIds, OrderStatusValue orderStatusValue, DateTime datetime, int? employeeId = null)
        {
            // The target status and the timestamp come from the query string and apply to every
            // order id in the body.
            Log.WriteLog(LogEventType.Information, $"Update order status for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            List<IOrderDto> result = null;
            try
            {
                // Duplicate order ids are collapsed by the set conversion before the status
                // change, and the list of orders returned by the service is passed back as is.
                result = orderService.UpdateOrderStatus(orderIds?.ToHashSet(), orderStatusValue, datetime, employeeId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Save order and Order details</summary>
        [Route("order/saveorderanddetails")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SaveOrderAndDetails([FromBody] OrderAndDetailsSaveDto saveDto)
        {
            // Saves an order together with its details in one request, using a combined body DTO
            // instead of two separate calls.
            Log.WriteLog(LogEventType.Information, $"Save order and details for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            IOrderDto result = null;
            try
            {
                // The false argument matches the one passed by the create, save and update routes.
                result = orderService.SaveOrderAndDetails(saveDto, false);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }


        /// <summary>
        /// Copies an existing order, optionally with a new number, supplier or employee; requires
        /// only the create flag, because the copy is a new order.
        /// </summary>
        [Route("order/duplicate")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        public IHttpActionResult DuplicateOrder(int id, string newNumber = null, int? supplierId = null, int? employeeId = null)
        {
            Log.WriteLog(LogEventType.Information, $"Duplicate order {id} (new number: {newNumber}, supplier: {supplierId}, employee: {employeeId}) for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            try
            {
                // Omitted optional parameters reach the service as null, and what a null means is
                // left to the service.
                var order = orderService.DuplicateOrder(id,
                    newNumber,
                    supplierId,
                    employeeId);

                // The not-found check sits inside the try block, so a null result gives 404 while
                // a thrown exception still gives 500.
                if (order != null)
                    return Ok(order);
                else
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>Get order approvals for one order</summary>
        [Route("orderapprovals")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<OrderApprovalDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrderApprovals(int orderId)
        {
            // Reads every approval recorded for one order.
            Log.WriteLog(LogEventType.Information, $"Get order approvals for order {orderId}  for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            List<IOrderApprovalDto> list = null;
            // The null-conditional ToList keeps a null service result from throwing and leaves
            // tempList null.
            var tempList = orderService.GetOrderApprovals(orderId)?.ToList();

            if (tempList != null)
            {
                list = tempList;
            }

            // Both no approvals and a null result answer 404, so a 200 response always carries at
            // least one approval.
            if (list != null && list.Count > 0)
                return Ok(list);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>Approve order</summary>
        [Route("order/approve")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderApprovalResultDto))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ApproveOrder(int orderId, int userId = -1, int employeeId = -1, DateTime? dateTime = null)
        {
            // Approves one order; userId and employeeId default to -1, which the check below reads
            // as "not supplied".
            Log.WriteLog(LogEventType.Information, $"Approve order {orderId}  for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // Ensure that we have a valid user Id
            if (dbParams.UserId > 0 && userId <= 0 && employeeId <= 0)
            {
                // This branch runs only when the database parameters carry a positive user id and
                // the request gave neither a positive userId nor a positive employeeId. For
                // example, dbParams.UserId 12 with no ids in the query makes userId 12, while
                // employeeId=3 in the query leaves userId at -1.
                Log.WriteLog(LogEventType.Information, $"No valid UserId detected: {dbParams.UserId}", GetType().Name);
                userId = dbParams.UserId;
            }

            // The result is declared outside the try block so the success path can return it after
            // the catch.
            IOrderApprovalResultDto result = null;
            try
            {
                // A null dateTime is forwarded unchanged, so choosing the approval time is left to
                // the service.
                result = orderService.ApproveOrder(orderId, userId, employeeId, dateTime);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>Return orderDetail for production change tracking</summary>
        /// <param name="ordId">Order id</param>
        /// <param name="odtId">Order detail id</param>
        /// <returns>OrderToProcessProductionChange</returns>
        [Route("order/gettoprocessproductionchange")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OrderToProcessProductionChangeDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult GetOrderDetailToProcessProductionChange(int? ordId = null, int? odtId = null)
        {
            // Either id may be omitted; they are logged inside brackets, so an omitted id shows up
            // as "[]".
            Log.WriteLog(LogEventType.Information, $"Get order ([{ordId}]) detail ([{odtId}]) to process production change | " +
                $" for user {contributor.Subject} with role {contributor.Role}", GetType().Name);
            try
            {
                // The service returns a tuple, and only its first item is used here; the other
                // items are ignored.
                var order = orderService.GetOrderDetailToProcessProductionChange(ordId, odtId).Item1;
                // The "is true" pattern treats a null Details collection like an empty one, so an
                // order without details answers 404 just like a missing order.
                if (order != null && order.Details?.Any() is true)
                    return Ok(order);
                else
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }            
        }

        /// <summary>Process production change for order</summary>
        /// <param name="ordId">Order id</param>
        /// <param name="odtId">Order detail id</param>
        [Route("order/processproductionchange")]
        [HttpPost]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(bool))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ProcessProductionChangeForOrder([FromBody]List<ProcessProductionChangeDto> odtToProcessList, int? ordId = null, int? odtId = null)
        {
            // The list of details to process comes from the body, and the order and detail ids
            // narrow the target; all three may be absent.
            Log.WriteLog(LogEventType.Information, $"Process production change for order ([{ordId}]) detail ([{odtId}]) | for user {contributor.Subject} with role {contributor.Role}", GetType().Name);
            try
            {
                // ToList with the interface type argument copies the concrete DTOs into the
                // interface list the service expects; a missing body is passed as null.
                orderService.ProcessProductionChangeForOrder(ordId, odtId, odtToProcessList?.ToList<IProcessProductionChangeDto>());
                // Success always returns true; every failure reaches the client only as an
                // exception mapped to 500.
                return Ok(true);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>Get order list - get supplier list</summary>
        [Route("orders/suppliers")]
        [HttpGet]
        [System.Web.Http.Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Orders, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<SupplierDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetOrderSuppliers(int companyId = -1)
        {
            // Lists the suppliers that appear on orders; companyId defaults to -1 and is forwarded
            // unchanged.
            Log.WriteLog(LogEventType.Information, $"Get order suppliers for user {contributor.Subject} with role {contributor.Role}", GetType().Name);

            // The service result is used directly, without a copy, since the check below reads its
            // Count.
            var list = orderService.GetOrderSuppliers(companyId);

            // Both a null and an empty supplier list give 404, matching the other list reads.
            if (list != null && list.Count > 0)
                return Ok(list);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
