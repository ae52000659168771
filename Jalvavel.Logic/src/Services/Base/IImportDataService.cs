/*
 * Declares imports that turn order, delivery and stock input records into lists of order, delivery
 * and stock movement DTOs.
 */
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using ZalneBex.Base;
using ZalneBex.Stock;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;

namespace Jalvavel.Logic.Services.Base
{
    public interface IImportDataService
    {
        List<IOrderDto> ImportStockOrders(List<OrderMaterialEnquiry> orderToImportList);
        /// <summary>
        /// canCloseOrder defaults to true unless a caller passes false.
        /// </summary>
        List<IDeliveryDto> ImportStockDeliveries(List<DeliveryStockMaterial> deliveryToImportList, bool canCloseOrder = true);
        List<IStockMovementDto> ImportStockInputs(List<InputStockMaterial> dataMovInp);
    }
}
