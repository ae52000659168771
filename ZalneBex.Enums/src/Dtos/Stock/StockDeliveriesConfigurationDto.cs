using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockDeliveriesConfigurationDto : IStockDeliveriesConfigurationDto
	{
		public ILocationDto DefaultLocation { get; set; }

		public List<IParameterDto> Parameters { get; set; } = new List<IParameterDto>();
	}
}
