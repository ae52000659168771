using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IProcessProductionChangeDto
	{
		StockProductionChangeChoice Choice { get; set; }
		int Id { get; set; }
	}
}
