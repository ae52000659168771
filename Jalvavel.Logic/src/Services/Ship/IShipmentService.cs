using Jalvavel.Logic.Objects.Ship;
using System;
using System.Collections.Generic;
using ZalneBex.Ship;

namespace Jalvavel.Logic.Services.Ship
{
    /// <summary>
    /// Destocks shipped products and resolves shipment and package links.
    /// </summary>
    public interface IShipmentService
    {
        /// <summary>
        /// Shipping products waiting to be destocked, selected by the args DTO.
        /// </summary>
        List<IShippingProductDto> GetShippingProductToDestock(IShippingProductArgsDto args);

        /// <summary>
        /// POCO lookup by shipment and package ids; withPackageShipmentDetail controls whether
        /// detail rows come along.
        /// </summary>
        List<IShippingProduct> GetShippingProductToDestockPOCO(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail);

        /// <summary>
        /// allowPartialDestock decides whether destocking may cover only some of the listed
        /// products.
        /// </summary>
        bool DestockShippingProducts(int companyId, List<IShippingProductToDestockDto> shippingProductToDestockDtoList, bool allowPartialDestock);

        /// <summary>
        /// Retrieves a list of all shipments for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve shipments.</param>
        /// <param name="startDate">The start date of the period for which to retrieve shipments.</param>
        /// <param name="endDate">The end date of the period for which to retrieve shipments.</param>
        /// <returns>A list of IShipment in POCO format.</returns>
        List<IShipment> GetShipmentsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Maps package detail ids to the ids of their shipment details.
        /// </summary>
        HashSet<int> GetShipmenDetailIdsByPackageDetailIds(HashSet<int> packageDetailIds);
    }
}
