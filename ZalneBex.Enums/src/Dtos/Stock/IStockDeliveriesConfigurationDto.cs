using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IStockDeliveriesConfigurationDto
	{
		ILocationDto DefaultLocation { get; set; }

		List<IParameterDto> Parameters { get; set; }
	}
}
