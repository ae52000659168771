using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceResponseAutoSelectionDto
	{
		List<int> PriceEnquiryDetailIdList { get; set; }
		List<int> PriceEnquiryIdList { get; set; }

		PriceResponsesAutoSelectMode AutoSelectMode { get; set; }
	}
}
