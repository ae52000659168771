using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPurchaseRequestToProcessProductionChangeDto
	{
		int Id { get; set; }
		string Number { get; set; }

		List<IPurchaseRequestDetailToProcessProductionChangeDto> Details { get; set; }
		int? NestingNumber { get; set; }
	}
}
