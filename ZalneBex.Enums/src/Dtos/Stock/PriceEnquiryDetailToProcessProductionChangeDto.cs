namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryDetailToProcessProductionChangeDto : IPriceEnquiryDetailToProcessProductionChangeDto
	{
		public int Id { get; set; }
		public double Length { get; set; }
		public double PudPreviousQuantity { get; set; }
		public double PudQuantity { get; set; }
		public double Quantity { get; set; }
		public string StockArticleName { get; set; }
		public double Width { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.ImportPriceEnquiryDetailsFromPurchaseRequestDetails, the production change offered on a line) fills.
		public int? NestingNumber { get; set; }

		public ZalneBex.Enums.Stock.StockProductionChangeMessage Message { get; set; }

		public System.Collections.Generic.List<ZalneBex.Enums.Stock.StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
	}
}
