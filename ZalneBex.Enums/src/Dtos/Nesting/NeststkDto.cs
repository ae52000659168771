using ValvoNia.Base.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Stock;

namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting stock row (a part of a nesting taken from stock or to buy).
	/// </summary>
	public class NeststkDto : INeststkDto
	{
		public int? ContractId { get; set; }

		public NestingStockImportOrigin ImportFlag { get; set; }

		public double? Length { get; set; }

		public int? LocationId { get; set; }

		public int? MaterialId { get; set; }

		public int NestingId { get; set; }

		public int? OriginId { get; set; }

		public int? PlateOffcutId { get; set; }

		public int ProfileId { get; set; }

		public int? ProjectId { get; set; }

		public int? Quantity { get; set; }

		public StockType? StockType { get; set; }

		public int? StorageId { get; set; }

		public string TrackingNumber { get; set; }

		public int? TreatmentId { get; set; }

		public double? Width { get; set; }

		public int? BarsQuantity { get; set; }

		public int Id { get; set; }

		public int PurchaseRequestDetailNumber { get; set; }

		public IStockArticleDto StockArticle { get; set; }

		public int? StockArticleId { get; set; }

		public int? TrackingId { get; set; }

		// Other-version members that 062's NestingStockService reads (the nesting another row is taken from; the order
		// line a production row comes from); nothing of this version fills them.
		public int? OtherNestingId { get; set; }

		public int SourceOrderDetailId { get; set; }

		// Other-version members that 053's stock update (UpdateStockPlmNesting) fills and 062's NestingStockService (.ProcessConsolidatedSubStocks/.FeedStockNestingReconciliation) reads:
		// the other contract or project a reserved stock row is taken from.
		public int? OtherProjectId { get; set; }

		public int? OtherContractId { get; set; }
	}
}
