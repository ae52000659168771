using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IImportInventoryDetailsResponse
	{
		List<string> ErrorList { get; set; }
		Dictionary<ZalneBex.IO.FileStreamHelper.ImportedDataStatus, List<InventoryDto>> ProcessedInventories { get; set; }
	}
}
