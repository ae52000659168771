using System;
using System.Collections.Generic;
using ZalneBex.Stock;

namespace ZalneBex.Ship
{
	/// <summary>
	/// A product to ship.
	/// </summary>
	public interface IShippingProductDto : IDto
	{
		int? ContractId { get; set; }

		DateTime? PreparedDateTime { get; set; }

		int? ProjectId { get; set; }

		int QuantityToShip { get; set; }

		int? StockArticleId { get; set; }

		List<StockLevelDto> StockLevelBookingToDestockList { get; set; }

		// held by ShippingProductDto (the one implementation); 053's stock view models read it through this interface
		string AssemblyName { get; set; }

		string ContractName { get; set; }

		string DrawingName { get; set; }

		int? PackageDetailId { get; set; }

		int? PackageId { get; set; }

		string PackageNumber { get; set; }

		int? ProductId { get; set; }

		string ProductName { get; set; }

		string ProjectName { get; set; }

		int? ShipmentDetailId { get; set; }

		int? ShipmentId { get; set; }

		string ShipmentName { get; set; }
	}
}
