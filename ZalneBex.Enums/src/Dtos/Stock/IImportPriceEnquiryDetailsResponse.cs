using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IImportPriceEnquiryDetailsResponse
	{
		int[] ClearedPurchaseRequest { get; set; }

		List<PriceEnquiryDetailDto> PriceEnquiryDetailDtoList { get; set; }
	}
}
