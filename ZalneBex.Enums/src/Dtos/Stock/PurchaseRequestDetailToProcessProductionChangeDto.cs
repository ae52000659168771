using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestDetailToProcessProductionChangeDto : IPurchaseRequestDetailToProcessProductionChangeDto
	{
		public List<StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public StockProductionChangeMessage Message { get; set; }
		public double? PreviousQuantity { get; set; }
		public double Quantity { get; set; }
		public string StockArticleName { get; set; }
		public double Width { get; set; }

		public string PriceEnquiryNumber { get; set; }
	}
}
