using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquiryDetailSaveDto
	{
		string Comment { get; set; }
		int Id { get; set; }
		int Index { get; set; }
		double Length { get; set; }
		int MaterialId { get; set; }
		int PriceEnquiryId { get; set; }
		int ProductId { get; set; }
		PriceEnquiryDetailProductionChange ProductionChange { get; set; }
		int ProfileId { get; set; }
		int? PurchaseRequestDetailId { get; set; }
		double Quantity { get; set; }
		int TreatmentId { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }

		int NewStockArticleValuationUnitId { get; set; }
		int StockArticleId { get; set; }
	}
}
