using System;
using System.Collections.Generic;
using ZalneBex.Stock;

namespace ZalneBex.Ship
{
	/// <summary>
	/// A product to ship.
	/// </summary>
	public interface IShippingProductDto
	{
		int? ContractId { get; set; }

		DateTime? PreparedDateTime { get; set; }

		int? ProjectId { get; set; }

		int QuantityToShip { get; set; }

		int? StockArticleId { get; set; }

		List<StockLevelDto> StockLevelBookingToDestockList { get; set; }
	}
}
