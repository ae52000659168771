using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPurchaseRequestsByStockArticleDto
	{
		string EqualityStockArticleName { get; set; }

		double? Length { get; set; }

		List<IPurchaseRequestsByStockArticleDetailDto> PurchaseRequests { get; set; }

		int? StockArticleId { get; set; }

		int? StockArticleMaterialId { get; set; }

		string StockArticleName { get; set; }

		int? StockArticleProductFunctionalFamilyId { get; set; }

		int? StockArticleProductId { get; set; }

		int? StockArticleProfileId { get; set; }

		int? StockArticleTreatmentId { get; set; }

		double TotalQuantity { get; set; }

		double? Width { get; set; }

		double? UnitaryWeight { get; set; }
	}
}
