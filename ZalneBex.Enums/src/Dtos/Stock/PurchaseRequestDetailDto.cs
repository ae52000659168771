using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A line of a purchase request (PurchaseRequestApiClient).
	/// </summary>
	public class PurchaseRequestDetailDto : IPurchaseRequestDetailDto
	{
		public int Id { get; set; }
		public ImportStatus ImportStatus { get; set; }
		public double Length { get; set; }
		public double? PreviousQuantity { get; set; }
		public PurchaseRequestDetailProductionChange ProductionChange { get; set; }
		public int? PurchaseRequestContractId { get; set; }
		public string PurchaseRequestContractName { get; set; }
		public int PurchaseRequestDetailNumber { get; set; }
		public int PurchaseRequestId { get; set; }
		public int? PurchaseRequestNestingId { get; set; }
		public int? PurchaseRequestNestingNumber { get; set; }
		public string PurchaseRequestNumber { get; set; }
		public int? PurchaseRequestProjectId { get; set; }
		public string PurchaseRequestProjectName { get; set; }
		public PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
		public double Quantity { get; set; }
		public IStockArticleDto StockArticle { get; set; }
		public int? StockArticleId { get; set; }
		public double Width { get; set; }

		public PriceEnquiryDetailDto PriceEnquiryDetail { get; set; }

		public int PurchaseRequestClientId { get; set; }
		public int PurchaseRequestMaterialId { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses, the storage place a request line's nesting stock is matched on) reads; no mapper or provider of this version fills it.
		public string PurchaseRequestLocation { get; set; }

		public string PurchaseRequestRack { get; set; }

		public string PurchaseRequestColumn { get; set; }

		public string PurchaseRequestShelf { get; set; }

		public string PurchaseRequestZone { get; set; }
	}
}
