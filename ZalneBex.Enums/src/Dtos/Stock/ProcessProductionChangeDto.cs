using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class ProcessProductionChangeDto : IProcessProductionChangeDto
	{
		public StockProductionChangeChoice Choice { get; set; }
		public int Id { get; set; }
	}
}
