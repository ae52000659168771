using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's data import client (NSwag), which no part holds: written from its caller
    // (BackendApiCallerImportData) on the back-end's import routes (177's ImportDataController, under
    // api/sp/backend/importdata).
    public partial class ImportDataApiClient : BackendApiClientBase
    {
        private const string Route = "api/sp/backend/importdata/";

        private HttpClient _httpClient;

        public ImportDataApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<OrderDto> ImportStockOrders(IEnumerable<OrderMaterialEnquiry> orderToImportList)
        {
            return Send<List<OrderDto>>(Route + "importstockorders", orderToImportList);
        }

        public OrderDto ImportStockOrder(OrderMaterialEnquiry dataInp)
        {
            return Send<OrderDto>(Route + "importstockorder", dataInp);
        }

        public IEnumerable<DeliveryDto> ImportStockDeliveries(bool canCloseOrder, IEnumerable<DeliveryStockMaterial> deliveryToImportList)
        {
            return Send<List<DeliveryDto>>(Query(Route + "importstockdeliveries", Value("canCloseOrder", canCloseOrder)), deliveryToImportList);
        }

        public DeliveryDto ImportStockDelivery(bool canCloseOrder, DeliveryStockMaterial dataInp)
        {
            return Send<DeliveryDto>(Query(Route + "importstockdelivery", Value("canCloseOrder", canCloseOrder)), dataInp);
        }

        public IEnumerable<StockMovementDto> ImportStockInputs(IEnumerable<InputStockMaterial> dataMovInp)
        {
            return Send<List<StockMovementDto>>(Route + "importstockinputs", dataMovInp);
        }

        public StockMovementDto ImportStockInput(InputStockMaterial dataInp)
        {
            return Send<StockMovementDto>(Route + "importstockinput", dataInp);
        }

        private T Send<T>(string url, object body)
        {
            return Task.Run(() => SendAsync<T>(_httpClient, "POST", url, body, CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
