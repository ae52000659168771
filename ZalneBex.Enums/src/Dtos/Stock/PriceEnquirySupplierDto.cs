namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquirySupplierDto : IPriceEnquirySupplierDto
	{
		public int NewOrderEmployeeId { get; set; }
		public string NewOrderNumber { get; set; }
		public int? PriceEnquiryId { get; set; }
		public int SupplierId { get; set; }
		public string SupplierReference { get; set; }

		public string SupplierName { get; set; }

		public bool IsToExportAtMail { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses, the chosen responses an order is made from) reads; no mapper or provider of this version fills it.
		public System.Collections.Generic.List<int> ResponseIdForNewOrderList { get; set; }
	}
}
