using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class ImportInventoryDetailsResponse : IImportInventoryDetailsResponse
	{
		public List<string> ErrorList { get; set; }
		public List<IStockMovementDto> ProcessedInventories { get; set; }
	}
}
