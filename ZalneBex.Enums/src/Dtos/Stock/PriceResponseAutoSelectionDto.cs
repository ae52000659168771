using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The body of the price responses' auto selection (stock/priceresponses/autoselect; 156's PriceEnquiryApiClient sends it).
	/// </summary>
	public class PriceResponseAutoSelectionDto : IPriceResponseAutoSelectionDto
	{
		public List<int> PriceEnquiryDetailIdList { get; set; }
		public List<int> PriceEnquiryIdList { get; set; }

		public PriceResponsesAutoSelectMode AutoSelectMode { get; set; }
	}
}
