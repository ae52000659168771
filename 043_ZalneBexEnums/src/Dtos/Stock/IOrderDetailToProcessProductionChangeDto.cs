namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IOrderDetailToProcessProductionChangeDto
	{
		int Id { get; set; }
		double Length { get; set; }
		double NewQuantity { get; set; }
		double Quantity { get; set; }
		string StockArticleName { get; set; }
		double Width { get; set; }
	}
}
