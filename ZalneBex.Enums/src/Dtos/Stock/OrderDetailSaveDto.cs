using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderDetailSaveDto
	{
		public int? ContractId { get; set; }
		public int? Id { get; set; }
		public double Length { get; set; }
		public int Number { get; set; }
		public double? Price { get; set; }
		public OrderDetailProductionChange ProductionChange { get; set; }
		public int? ProjectId { get; set; }
		public double Quantity { get; set; }
		public OrderDetailStatus Status { get; set; }
		public int? StockArticleId { get; set; }
		public int? UnitId { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }

		public double? AdditionalCost { get; set; }
		public int? MaterialId { get; set; }
		public string NewStockArticleExternalKey { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public int? PurchaseRequestDetailId { get; set; }
		public string Text { get; set; }
		public int? TreatmentId { get; set; }
		public System.Collections.Generic.List<OrderDetailProjectSaveDto> Projects { get; set; }
	}
}
