using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryDetailSaveDto : IPriceEnquiryDetailSaveDto, IStockArticleToCreateDto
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

		// A line is also an article to create (Jalvavel.Logic's PriceEnquiryService .PreparePriceEnquiryDetail hands its lines to the stock article
		// check, as another version's lines were); its ids are not nullable here, an absent one being 0.
		int? IStockArticleToCreateDto.MaterialId { get => MaterialId; set => MaterialId = value ?? 0; }
		int? IStockArticleToCreateDto.ProductId { get => ProductId; set => ProductId = value ?? 0; }
		int? IStockArticleToCreateDto.ProfileId { get => ProfileId; set => ProfileId = value ?? 0; }
		int? IStockArticleToCreateDto.TreatmentId { get => TreatmentId; set => TreatmentId = value ?? 0; }
	}
}
