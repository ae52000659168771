namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IPriceEnquiryDetailToProcessProductionChangeDto
	{
		int Id { get; set; }
		double Length { get; set; }
		double PudPreviousQuantity { get; set; }
		double PudQuantity { get; set; }
		double Quantity { get; set; }
		string StockArticleName { get; set; }
		double Width { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.ImportPriceEnquiryDetailsFromPurchaseRequestDetails, the production change offered on a line) fills.
		int? NestingNumber { get; set; }

		ZalneBex.Enums.Stock.StockProductionChangeMessage Message { get; set; }

		System.Collections.Generic.List<ZalneBex.Enums.Stock.StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
	}
}
