using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryDetailSaveDto : IPriceEnquiryDetailSaveDto
	{
		public string Comment { get; set; }
		public int Id { get; set; }
		public int Index { get; set; }
		public double Length { get; set; }
		public int MaterialId { get; set; }
		public int PriceEnquiryId { get; set; }
		public int ProductId { get; set; }
		public PriceEnquiryDetailProductionChange ProductionChange { get; set; }
		public int ProfileId { get; set; }
		public int? PurchaseRequestDetailId { get; set; }
		public double Quantity { get; set; }
		public int TreatmentId { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }

		public int NewStockArticleValuationUnitId { get; set; }
		public int StockArticleId { get; set; }

		public string NewStockArticleExternalKey { get; set; }
	}
}
