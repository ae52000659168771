/*
 * Declares finding shipping products to destock by shipment and package ids, destocking through a
 * manager object with a boolean result, dashboard reads by date range, and mapping package detail
 * ids to a set of shipment detail ids. Implementations must be disposable.
 */
using Jalvavel.Logic.Objects.Ship;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Ship;

internal interface IShipmentRepository : IDisposable
{
  List<IShippingProduct> GetShippingProductToDestock(
    int companyId,
    HashSet<int> shipmentIds,
    HashSet<int> packageIds,
    bool withPackageShipmentDetail);

  bool DestockShippingProducts(
    IShippingProductsDestockManager shippingProductsDestockManager);

  List<IShipment> GetShipmentsForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate);

  HashSet<int> GetShipmenDetailIdsByPackageDetailIds(
    HashSet<int> packageDetailIds);
}
