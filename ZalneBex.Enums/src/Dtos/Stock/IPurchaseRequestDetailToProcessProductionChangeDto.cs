using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IPurchaseRequestDetailToProcessProductionChangeDto
	{
		List<StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		StockProductionChangeMessage Message { get; set; }
		double? PreviousQuantity { get; set; }
		double Quantity { get; set; }
		string StockArticleName { get; set; }
		double Width { get; set; }

		string PriceEnquiryNumber { get; set; }
	}
}
