using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: the overloads its
    // other pieces call throw.
    public partial class OrderApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> SaveOrderDetailsAsync(int companyId, int orderId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> orderDetails, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.SaveOrderDetailsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.ImportOrderDetailsResponse> ImportOrderDetailsAsync(int companyId, int orderId, int supplierId, int? employeeId, System.Collections.Generic.IEnumerable<int> prDetailIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.ImportOrderDetailsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> GetOrderDetailListForStockArticleAsync(int companyId, int stockArticleId, double length, double? width, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.GetOrderDetailListForStockArticleAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDetailDto> SuggestPriceOrUnitAsync(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.SuggestPriceOrUnitAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<string> DeleteOrderByIdsAsync(System.Collections.Generic.IEnumerable<int> orderIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.DeleteOrderByIdsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.GetOrderByNumberAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> SaveOrderAsync(string transactionToken, ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.SaveOrderAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersGETAsync(int? companyId, int? contractId, int? projectId, int? supplierId, ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderProductionChangeFilter? orderProductionChangeFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.GetOrdersGETAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersPATCHAsync(ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> trackingIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.GetOrdersPATCHAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderAsync(int orderId, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.GetOrderAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> CreateOrderAsync(ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.CreateOrderAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdateOrderAsync(ZalneBex.Stock.OrderDto order, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("OrderApiClient.UpdateOrderAsync: its body did not come with the commit");
        }
    }
}
