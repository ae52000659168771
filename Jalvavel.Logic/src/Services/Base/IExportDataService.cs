/*
 * Declares exports of stock purchase requests, orders, stock movements, deliveries and inventory.
 * Every export takes the export parameters first and returns a bool.
 */
using System.Collections.Generic;
using ZalneBex.Stock;
namespace Jalvavel.Logic.Services.Base
{
    public interface IExportDataService
    {
        bool ExportPurchaseRequest(IStockJsonExportParamDto exportParamDto, IPurchaseRequestDto purchaseRequestDto);
        bool DeletePurchaseRequest(IStockJsonExportParamDto exportParamDto, IPurchaseRequestDto purchaseRequestDto);
        bool ExportOrder(IStockJsonExportParamDto exportParamDto, IOrderDto orderDto);
        bool DeleteOrder(IStockJsonExportParamDto exportParamDto, IOrderDto orderDto);
        bool ExportStockInputMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDto);
        bool ExportStockOutputMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDto);
        /// <summary>
        /// An internal movement is exported in one call that carries both the input and the output
        /// movement DTOs.
        /// </summary>
        bool ExportStockInternalMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDtoInp, 
                                                                                           IStockMovementDto movDtoOut);
        /// <summary>
        /// ExportDelivery is overloaded for a delivery DTO or a certificate DTO, and both overloads
        /// accept an optional transaction token byte array that is null by default.
        /// </summary>
        bool ExportDelivery(IStockJsonExportParamDto exportParamDto, IDeliveryDto deliveryDto,
            byte[] transactionToken = null);

        bool ExportDelivery(IStockJsonExportParamDto exportParamDto, ICertificateDto certDto, 
            byte[] transactionToken = null);
        /// <summary>
        /// Inventory export takes a whole list of movement DTOs rather than a single one.
        /// </summary>
        bool ExportInventory(IStockJsonExportParamDto exportParamDto, List<IStockMovementDto> bradavanDto);
    }
}
