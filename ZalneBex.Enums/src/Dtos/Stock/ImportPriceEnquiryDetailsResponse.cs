using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class ImportPriceEnquiryDetailsResponse : IImportPriceEnquiryDetailsResponse
	{
		public int[] ClearedPurchaseRequest { get; set; }

		public List<PriceEnquiryDetailDto> PriceEnquiryDetailDtoList { get; set; }
	}
}
