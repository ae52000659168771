using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestsByStockArticleDto : IPurchaseRequestsByStockArticleDto
	{
		public string EqualityStockArticleName { get; set; }

		public double? Length { get; set; }

		public List<IPurchaseRequestsByStockArticleDetailDto> PurchaseRequests { get; set; }

		public int? StockArticleId { get; set; }

		public int? StockArticleMaterialId { get; set; }

		public string StockArticleName { get; set; }

		public int? StockArticleProductFunctionalFamilyId { get; set; }

		public int? StockArticleProductId { get; set; }

		public int? StockArticleProfileId { get; set; }

		public int? StockArticleTreatmentId { get; set; }

		public double TotalQuantity { get; set; }

		public double? Width { get; set; }

		public double? UnitaryWeight { get; set; }
	}
}
