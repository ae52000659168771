using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryToProcessProductionChangeDto : IPriceEnquiryToProcessProductionChangeDto
	{
		public List<IPriceEnquiryDetailToProcessProductionChangeDto> Details { get; set; }
		public int Id { get; set; }
		public string Number { get; set; }
	}
}
