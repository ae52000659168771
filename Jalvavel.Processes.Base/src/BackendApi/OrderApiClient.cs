using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Jalvavel.Processes.Base.BackendApi
{
#pragma warning disable // Disable all warnings

    /// <summary>
    ///     Order
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class OrderApiClient : BackendApiClientBase
    {
        private System.Net.Http.HttpClient _httpClient;
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;
        private bool _readAsString;

        public OrderApiClient(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        
        /// <returns>List of Orders</returns>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersGETAsync(int? companyId, int? contractId, int? projectId, int? supplierId, ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderProductionChangeFilter? orderProductionChangeFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return GetOrdersGETAsync(companyId, contractId, projectId, supplierId, orderStatusFilter, orderProductionChangeFilter, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }
        
        /// <returns>List of Orders</returns>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto> GetOrdersGET(int? companyId, int? contractId, int? projectId, int? supplierId, ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderProductionChangeFilter? orderProductionChangeFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetOrdersGETAsync(companyId, contractId, projectId, supplierId, orderStatusFilter, orderProductionChangeFilter, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode).ConfigureAwait(false)).GetAwaiter().GetResult();
        }


        /// <returns>List of Orders</returns>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersPATCHAsync(ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> trackingIds)
        {
            return GetOrdersPATCHAsync(orderStatusFilter, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, trackingIds, System.Threading.CancellationToken.None);
        }
        
        /// <returns>List of Orders</returns>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto> GetOrdersPATCH(ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> trackingIds)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetOrdersPATCHAsync(orderStatusFilter, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, trackingIds).ConfigureAwait(false)).GetAwaiter().GetResult();
        }


        /// <returns>Order object for orderId</returns>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderAsync(int orderId, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return GetOrderAsync(orderId, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }
        
        /// <returns>Order object for orderId</returns>
        public virtual ZalneBex.Stock.OrderDto GetOrder(int orderId, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetOrderAsync(orderId, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode).ConfigureAwait(false)).GetAwaiter().GetResult();
        }


        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> CreateOrderAsync(ZalneBex.Stock.OrderDto order)
        {
            return CreateOrderAsync(order, System.Threading.CancellationToken.None);
        }
        
        public virtual ZalneBex.Stock.OrderDto CreateOrder(ZalneBex.Stock.OrderDto order)
        {
            return System.Threading.Tasks.Task.Run(async () => await CreateOrderAsync(order).ConfigureAwait(false)).GetAwaiter().GetResult();
        }


        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdateOrderAsync(ZalneBex.Stock.OrderDto order)
        {
            return UpdateOrderAsync(order, System.Threading.CancellationToken.None);
        }
        
        public virtual ZalneBex.Stock.OrderDto UpdateOrder(ZalneBex.Stock.OrderDto order)
        {
            return System.Threading.Tasks.Task.Run(async () => await UpdateOrderAsync(order).ConfigureAwait(false)).GetAwaiter().GetResult();
        }
    }
#pragma warning restore  // Enable all warnings
}
