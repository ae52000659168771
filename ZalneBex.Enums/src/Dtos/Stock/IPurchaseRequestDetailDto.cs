using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPurchaseRequestDetailDto : IDto
	{
		int Id { get; set; }
		ImportStatus ImportStatus { get; set; }
		double Length { get; set; }
		double? PreviousQuantity { get; set; }
		PurchaseRequestDetailProductionChange ProductionChange { get; set; }
		int? PurchaseRequestContractId { get; set; }
		string PurchaseRequestContractName { get; set; }
		int PurchaseRequestDetailNumber { get; set; }
		int PurchaseRequestId { get; set; }
		int? PurchaseRequestNestingId { get; set; }
		int? PurchaseRequestNestingNumber { get; set; }
		string PurchaseRequestNumber { get; set; }
		int? PurchaseRequestProjectId { get; set; }
		string PurchaseRequestProjectName { get; set; }
		PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
		double Quantity { get; set; }
		IStockArticleDto StockArticle { get; set; }
		int? StockArticleId { get; set; }
		double Width { get; set; }

		PriceEnquiryDetailDto PriceEnquiryDetail { get; set; }

		int PurchaseRequestClientId { get; set; }
		int PurchaseRequestMaterialId { get; set; }
	}
}
