namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderDetailToProcessProductionChangeDto : IOrderDetailToProcessProductionChangeDto
	{
		public System.Collections.Generic.List<ZalneBex.Enums.Stock.StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public double NewQuantity { get; set; }
		public double Quantity { get; set; }
		public string StockArticleName { get; set; }
		public double Width { get; set; }
		public ZalneBex.Enums.Stock.StockProductionChangeMessage Message { get; set; }
		public int? NestingNumber { get; set; }
	}
}
