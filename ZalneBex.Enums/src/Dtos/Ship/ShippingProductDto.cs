using ZalneBex.Stock;
using System.Collections.Generic;
using System;

namespace ZalneBex.Ship
{
	/// <summary>
	/// A product to ship.
	/// </summary>
	public class ShippingProductDto : IShippingProductDto
	{
		public int? ContractId { get; set; }

		public DateTime? PreparedDateTime { get; set; }

		public int? ProjectId { get; set; }

		public int QuantityToShip { get; set; }

		public int? StockArticleId { get; set; }

		public int AssemblyId { get; set; }

		public string AssemblyName { get; set; }

		public string ContractName { get; set; }

		public int DrawingId { get; set; }

		public string DrawingName { get; set; }

		public int? PackageDetailId { get; set; }

		public int? PackageId { get; set; }

		public string PackageNumber { get; set; }

		public int PartId { get; set; }

		public int? ProductId { get; set; }

		public string ProductName { get; set; }

		public string ProjectName { get; set; }

		public int? ShipmentDetailId { get; set; }

		public int? ShipmentId { get; set; }

		public string ShipmentName { get; set; }

		public List<StockLevelDto> StockLevelBookingToDestockList { get; set; }
	}
}
