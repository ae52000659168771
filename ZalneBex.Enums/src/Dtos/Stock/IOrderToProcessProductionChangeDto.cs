using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderToProcessProductionChangeDto
	{
		List<IOrderDetailToProcessProductionChangeDto> Details { get; set; }
		int Id { get; set; }
		string Number { get; set; }
	}
}
