namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquirySupplierDto : IDto
	{
		int NewOrderEmployeeId { get; set; }
		string NewOrderNumber { get; set; }
		int? PriceEnquiryId { get; set; }
		int SupplierId { get; set; }
		string SupplierReference { get; set; }

		string SupplierName { get; set; }

		bool IsToExportAtMail { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses, the chosen responses an order is made from) reads; no mapper or provider of this version fills it.
		System.Collections.Generic.List<int> ResponseIdForNewOrderList { get; set; }
	}
}
