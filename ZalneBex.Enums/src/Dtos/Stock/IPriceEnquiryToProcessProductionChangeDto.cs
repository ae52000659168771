using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquiryToProcessProductionChangeDto
	{
		List<IPriceEnquiryDetailToProcessProductionChangeDto> Details { get; set; }
		int Id { get; set; }
		string Number { get; set; }
	}
}
