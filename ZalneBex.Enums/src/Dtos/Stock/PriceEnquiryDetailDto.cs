using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryDetailDto : IPriceEnquiryDetailDto
	{
		public string Comment { get; set; }
		public bool HasResponses { get; set; }
		public int Id { get; set; }
		public int Index { get; set; }
		public bool IsPudLinkedNst { get; set; }
		public double Length { get; set; }
		public int PriceEnquiryId { get; set; }
		public PriceEnquiryDetailProductionChange ProductionChange { get; set; }
		public int? PurchaseRequestDetailId { get; set; }
		public double Quantity { get; set; }
		public PriceEnquiryDetailStatus Status { get; set; }
		public StockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }
		public PurchaseRequestDetailDto PurchaseRequestDetail { get; set; }

		public PriceEnquiryDto PriceEnquiry { get; set; }
		public List<PriceResponseDto> Responses { get; set; }
	}
}
