namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IOrderDetailToProcessProductionChangeDto
	{
		System.Collections.Generic.List<ZalneBex.Enums.Stock.StockProductionChangeChoice> AvailableProductionChangeChoiceList { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		double NewQuantity { get; set; }
		double Quantity { get; set; }
		string StockArticleName { get; set; }
		double Width { get; set; }
		ZalneBex.Enums.Stock.StockProductionChangeMessage Message { get; set; }
		int? NestingNumber { get; set; }
	}
}
