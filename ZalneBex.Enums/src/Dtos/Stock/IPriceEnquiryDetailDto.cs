using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquiryDetailDto : IDto
	{
		string Comment { get; set; }
		bool HasResponses { get; set; }
		int Id { get; set; }
		int Index { get; set; }
		bool IsPudLinkedNst { get; set; }
		double Length { get; set; }
		int PriceEnquiryId { get; set; }
		PriceEnquiryDetailProductionChange ProductionChange { get; set; }
		int? PurchaseRequestDetailId { get; set; }
		double Quantity { get; set; }
		PriceEnquiryDetailStatus Status { get; set; }
		StockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }

		PurchaseRequestDetailDto PurchaseRequestDetail { get; set; }

		PriceEnquiryDto PriceEnquiry { get; set; }
		List<PriceResponseDto> Responses { get; set; }
	}
}
