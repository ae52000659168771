using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: written on the back-end's
    // order routes (177's OrderController, under api/sp/backend/stock).
    public partial class OrderApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> SaveOrderDetailsAsync(int companyId, int orderId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> orderDetails, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>>(_httpClient, "POST", Query("api/sp/backend/stock/orderdetails/save", Value("companyId", companyId), Value("orderId", orderId)), orderDetails, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.ImportOrderDetailsResponse> ImportOrderDetailsAsync(int companyId, int orderId, int supplierId, int? employeeId, System.Collections.Generic.IEnumerable<int> prDetailIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.ImportOrderDetailsResponse>(_httpClient, "POST", Query("api/sp/backend/stock/orderdetails/frompr", Value("companyId", companyId), Value("orderId", orderId), Value("supplierId", supplierId), Value("employeeId", employeeId)), prDetailIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> GetOrderDetailListForStockArticleAsync(int companyId, int stockArticleId, double length, double? width, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>>(_httpClient, "GET", Query("api/sp/backend/stock/orderdetails/stockarticle", Value("companyId", companyId), Value("stockArticleId", stockArticleId), Value("length", length), Value("width", width)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDetailDto> SuggestPriceOrUnitAsync(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDetailDto>(_httpClient, "GET", Query("api/sp/backend/stock/orderdetails/suggestpriceunit", Value("supplierId", supplierId), Value("profileId", profileId), Value("materialId", materialId), Value("treatmentId", treatmentId), Value("productId", productId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeleteOrderByIdsAsync(System.Collections.Generic.IEnumerable<int> orderIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", "api/sp/backend/stock/order", orderIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "GET", Query("api/sp/backend/stock/orderNumber", Value("companyId", companyId), Value("number", number), Value("orderExpandMode", orderExpandMode), Value("orderDetailExpandMode", orderDetailExpandMode), Value("trackingExpandMode", trackingExpandMode), Value("certificateExpandMode", certificateExpandMode), Value("deliveryExpandMode", deliveryExpandMode), Value("deliveryDetailExpandMode", deliveryDetailExpandMode), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> SaveOrderAsync(string transactionToken, ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "POST", Query("api/sp/backend/stock/order/save", Value("transactionToken", transactionToken)), order, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersGETAsync(int? companyId, int? contractId, int? projectId, int? supplierId, ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderProductionChangeFilter? orderProductionChangeFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>>(_httpClient, "GET", Query("api/sp/backend/stock/orders", Value("companyId", companyId), Value("contractId", contractId), Value("projectId", projectId), Value("supplierId", supplierId), Value("orderStatusFilter", orderStatusFilter), Value("orderProductionChangeFilter", orderProductionChangeFilter), Value("orderExpandMode", orderExpandMode), Value("orderDetailExpandMode", orderDetailExpandMode), Value("trackingExpandMode", trackingExpandMode), Value("certificateExpandMode", certificateExpandMode), Value("deliveryExpandMode", deliveryExpandMode), Value("deliveryDetailExpandMode", deliveryDetailExpandMode), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersPATCHAsync(ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> trackingIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/orders", Value("orderStatusFilter", orderStatusFilter), Value("orderExpandMode", orderExpandMode), Value("orderDetailExpandMode", orderDetailExpandMode), Value("trackingExpandMode", trackingExpandMode), Value("certificateExpandMode", certificateExpandMode), Value("deliveryExpandMode", deliveryExpandMode), Value("deliveryDetailExpandMode", deliveryDetailExpandMode), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), trackingIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderAsync(int orderId, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "GET", Query("api/sp/backend/stock/order", Value("orderId", orderId), Value("orderExpandMode", orderExpandMode), Value("orderDetailExpandMode", orderDetailExpandMode), Value("trackingExpandMode", trackingExpandMode), Value("certificateExpandMode", certificateExpandMode), Value("deliveryExpandMode", deliveryExpandMode), Value("deliveryDetailExpandMode", deliveryDetailExpandMode), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> CreateOrderAsync(ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "POST", "api/sp/backend/stock/order", order, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdateOrderAsync(ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "PUT", "api/sp/backend/stock/order", order, cancellationToken);
        }

        public virtual ZalneBex.Stock.ClearOrderDetailResultDto ClearOrderDetails(int orderId, int? employeeId, System.Collections.Generic.IEnumerable<int> orderDetailIds)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<ZalneBex.Stock.ClearOrderDetailResultDto>(_httpClient, "PATCH", Query("api/sp/backend/stock/orderdetails/clear", Value("orderId", orderId), Value("employeeId", employeeId)), orderDetailIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual ZalneBex.Stock.OrderDetailDto SuggestPriceOrUnit(int supplierId, int profileId, int materialId, int treatmentId, int productId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<ZalneBex.Stock.OrderDetailDto>(_httpClient, "GET", Query("api/sp/backend/stock/orderdetails/suggestpriceunit", Value("supplierId", supplierId), Value("profileId", profileId), Value("materialId", materialId), Value("treatmentId", treatmentId), Value("productId", productId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
