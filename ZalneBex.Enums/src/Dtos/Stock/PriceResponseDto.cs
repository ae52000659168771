using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceResponseDto : IPriceResponseDto
	{
		public double Amount { get; set; }
		public string Comment { get; set; }
		public int Id { get; set; }
		public bool IsSelected { get; set; }
		public double Length { get; set; }
		public double Price { get; set; }
		public int PriceEnquiryDetailId { get; set; }
		public double Quantity { get; set; }
		public int SupplierId { get; set; }
		public UnitDto ValuationUnit { get; set; }
		public int ValuationUnitId { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }
	}
}
