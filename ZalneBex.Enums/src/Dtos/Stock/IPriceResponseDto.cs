using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceResponseDto : IDto
	{
		double Amount { get; set; }
		string Comment { get; set; }
		int Id { get; set; }
		bool IsSelected { get; set; }
		double Length { get; set; }
		double Price { get; set; }
		int PriceEnquiryDetailId { get; set; }
		double Quantity { get; set; }
		int SupplierId { get; set; }
		UnitDto ValuationUnit { get; set; }
		int ValuationUnitId { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }
	}
}
