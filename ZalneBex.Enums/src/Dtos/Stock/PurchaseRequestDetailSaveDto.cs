using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestDetailSaveDto
	{
		public int Id { get; set; }
		public ImportStatus ImportStatus { get; set; }
		public double Length { get; set; }
		public int PurchaseRequestDetailNumber { get; set; }
		public int PurchaseRequestId { get; set; }
		public double Quantity { get; set; }
		public int? StockArticleId { get; set; }
		public double Width { get; set; }

		public int? MaterialId { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public int? TreatmentId { get; set; }
	}
}
