/*
 * Imports stock orders, stock deliveries and stock input movements by passing request bodies to
 * the injected import service over authorized POST endpoints. The three plural routes take a list
 * and return the service's result list unchanged. The three singular routes wrap one item in a
 * one-element list, call the same list-based service method, and return only the first result.
 * Every endpoint first writes an information log entry with the caller's subject and role. Every
 * endpoint catches any exception from the service and passes it to ExceptionContent with status
 * 500.
 */
using Autofac;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Base;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace GarteVia.API.Controllers
{
    [RoutePrefix("api/sp/backend/importdata")]
    public class ImportDataController : BackendApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the subject and role that each endpoint writes into its log line.
        /// </summary>
        private IContributor contributor;
        private IBaseInfoService baseInfoService;
        /// <summary>
        /// Performs the imports for all six endpoints; the singular endpoints reuse its list-based
        /// methods.
        /// </summary>
        private IImportDataService importDataService;

        public ImportDataController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseService, IImportDataService importDataService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseService;
            this.importDataService = importDataService;
        }

        /// <summary>
        /// Imports a batch of order enquiries in one service call and returns the resulting list
        /// with 200. A null or empty body is passed to the service as it is, so the service's
        /// return value or exception decides the response.
        /// </summary>
        [Route("importstockorders")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(List<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
        public IHttpActionResult ImportStockOrders([FromBody] List<OrderMaterialEnquiry> orderToImportList)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockOrders({contributor.Subject},{contributor.Role})", GetType().Name);

            try
            {
                var ret = importDataService.ImportStockOrders(orderToImportList);

                return Ok(ret);
            }
            catch (Exception ex)
            {
                // Any exception type is caught here and handed to ExceptionContent with status
                // 500, so exceptions never escape the action directly.
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Batch delivery import. If the query string omits canCloseOrder, it defaults to true, and
        /// it is passed to the service unchanged.
        /// </summary>
        [Route("importstockdeliveries")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(List<DeliveryDto>))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
        public IHttpActionResult ImportStockDeliveries([FromBody] List<DeliveryStockMaterial> deliveryToImportList, bool canCloseOrder = true)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockDeliveries({contributor.Subject},{contributor.Role})", GetType().Name);

            try
            {
                var ret = importDataService.ImportStockDeliveries(deliveryToImportList, canCloseOrder);

                return Ok(ret);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Batch import of stock input movements. As with the other batch routes, the list reaches
        /// the service without any checks in this method.
        /// </summary>
        [Route("importstockinputs")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(List<StockMovementDto>))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult ImportStockInputs([FromBody] List<InputStockMaterial> dataMovInp)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockInputs({contributor.Subject},{contributor.Role})", GetType().Name);

            try
            {
                var ret = importDataService.ImportStockInputs(dataMovInp);

                return Ok(ret);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Single-order variant that reuses the batch path. For example, a body with one enquiry
        /// becomes a list of one, the service returns a list holding one OrderDto, and only that
        /// element is sent back.
        /// </summary>
        [Route("importstockorder")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(OrderDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult ImportStockOrder([FromBody] OrderMaterialEnquiry dataInp)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockOrder({contributor.Subject},{contributor.Role})", GetType().Name);

            // A missing body binds to null, so the request is rejected with 400 before the service
            // is called.
            if (dataInp == null)
            {
                return Content(HttpStatusCode.BadRequest, "Specify input data orders");
            }

            try
            {
                List<IOrderDto> ret;
                var orderListToImport = new List<OrderMaterialEnquiry>();

                orderListToImport.Add(dataInp);

                ret = importDataService.ImportStockOrders(orderListToImport);

                // Both checks are needed. Indexing a null or empty list would throw and turn into
                // a 500 in the catch block, whereas this path answers 400 with the same message as
                // a null body.
                if (ret != null && ret.Count > 0)
                {
                    return Ok(ret[0]);
                }

                return Content(HttpStatusCode.BadRequest, "Specify input data orders");
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Single-delivery variant that works like ImportStockOrder. It wraps the item in a list
        /// and forwards canCloseOrder, which defaults to true.
        /// </summary>
        [Route("importstockdelivery")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(DeliveryDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult ImportStockDelivery([FromBody] DeliveryStockMaterial dataInp, bool canCloseOrder = true)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockDelivery({contributor.Subject},{contributor.Role})", GetType().Name);

            if (dataInp == null)
            {
                return Content(HttpStatusCode.BadRequest, "Specify input data deliveries");
            }

            try
            {
                List<IDeliveryDto> ret;
                var deliveryListToImport = new List<DeliveryStockMaterial>();

                deliveryListToImport.Add(dataInp);

                ret = importDataService.ImportStockDeliveries(deliveryListToImport, canCloseOrder);

                // Only the first delivery result is returned. Any further elements the service
                // might produce for the single input are dropped.
                if (ret != null && ret.Count > 0)
                {
                    return Ok(ret[0]);
                }

                return Content(HttpStatusCode.BadRequest, "Specify input data deliveries");
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Single stock-input variant that works like ImportStockOrder. It returns the first
        /// IStockMovementDto from the batch service call.
        /// </summary>
        [Route("importstockinput")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(StockMovementDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, type: typeof(string))]
        public IHttpActionResult ImportStockInput([FromBody] InputStockMaterial dataInp)
        {
            Log.WriteLog(LogEventType.Information, $"ImportDataController, ImportStockInputs({contributor.Subject},{contributor.Role})", GetType().Name);

            if (dataInp == null)
            {
                return Content(HttpStatusCode.BadRequest, "Specify input data for inputs");
            }

            try
            {
                List<IStockMovementDto> ret;
                var inputListToImport = new List<InputStockMaterial>();

                inputListToImport.Add(dataInp);

                ret = importDataService.ImportStockInputs(inputListToImport);

                // A null or empty result is answered with 400 rather than 200 with an empty body.
                if (ret != null && ret.Count > 0)
                {
                    return Ok(ret[0]);
                }

                return Content(HttpStatusCode.BadRequest, "Specify input data for inputs");
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
    }
}
