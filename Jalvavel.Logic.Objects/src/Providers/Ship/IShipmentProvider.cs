/*
 * Reads shipping products to destock by shipment and package ids, and destocks them through a
 * manager. It also lists dashboard shipments and maps package detail ids to shipment detail ids.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Ship;

namespace Jalvavel.Logic.Objects.Providers.Ship {
	public interface IShipmentProvider {
		/// <summary>
		/// The bool decides whether package and shipment detail is loaded with the products.
		/// </summary>
		List<IShippingProduct> GetShippingProductToDestock(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail);
		bool DestockShippingProducts(IShippingProductsDestockManager shippingProductsDestockManager);
		List<IShipment> GetShipmentsForDashboard(int companyId, DateTime startDate, DateTime endDate);
		HashSet<int> GetShipmenDetailIdsByPackageDetailIds(HashSet<int> packageDetailIds);
	}
}
